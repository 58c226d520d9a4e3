using WelmeBex.OBD2.Filter;

using Microsoft.Maui.Graphics;

namespace WelmeBex.Dashboards.Gauges;

public class CircleClockGaugeView : CircleGaugeView, IClockGaugeView
{
    #region Private Fields
    private readonly ClockGaugeConfiguration configuration;
    private readonly ClockGaugeHelper clockGaugeHelper;
    private double currentValue;
    #endregion

    #region Constructor and Initialisation
    protected override GaugeFrameStyle FrameStyle
    {
        get
        {
            return new GaugeFrameStyle
            {
                Style = GaugeFrameStyle.RadialFrameStyle.Plain,
                BackdropPercentageSize = 1.2f,
                DrawBackdrop = true,
            };
        }
    }
    #endregion
    #region Public Properties
    /// <summary>
    /// The clock shows time, not a reading, so the value is stored unfiltered.
    /// </summary>
    public override double CurrentValue
    {
        get => currentValue;
        set
        {
            // Do not filter value as it is not used here
            currentValue = value;
        }
    }

    public override double FilterPole
    {
        get => Pole;
        set { filter.Pole = value; }
    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Sets a custom time value to display.
    /// </summary>
    /// <param name="time"></param>
    public void SetCustomTime(DateTime time)
    {
        clockGaugeHelper.SetCustomTime(time);
    }

    private void configuration_ConfigurationChanged(object sender, EventArgs e)
    {
        RedrawBackground = true;
    }

    /// <summary>
    /// Paints the foreground surface that includes the text value.
    /// </summary>
    /// <param name="canvas">Canvas to use for painting.</param>
    /// <param name="drawingRects">The drawing rects.</param>
    protected override void DrawForeground(ICanvas canvas, in DrawingRects drawingRects)
    {
        clockGaugeHelper.DrawValue(this, canvas, drawingRects);

        // Raised after every foreground paint so listeners can follow the drawn position.
        OnPositionChanged(EventArgs.Empty);
    }
    #endregion
}
