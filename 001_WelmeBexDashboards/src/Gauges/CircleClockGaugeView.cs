using WelmeBex.Core.Logging;
using WelmeBex.OBD2.Filter;
using WelmeBex.Utilities.Settings.Dashboards;

using Microsoft.Maui.Graphics;

namespace WelmeBex.Dashboards.Gauges;

public class CircleClockGaugeView : CircleGaugeView, IClockGaugeView
{
    #region Private Fields
    private readonly ClockGaugeConfiguration configuration;
    private readonly ClockGaugeHelper clockGaugeHelper;
    private double currentValue;
    private readonly SinglePoleIIRFilter filter = new();
    #endregion

    public CircleClockGaugeView(PlatformContext context, ClockGaugeConfiguration configuration, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
        : base(context, configuration, dashboardPreferences, messageLogService)
    {
        this.configuration = configuration;
        clockGaugeHelper = new ClockGaugeHelper(configuration);
        configuration.ConfigurationChanged += configuration_ConfigurationChanged;
    }

    /// <summary>
    /// A clock draws once it has a size and is shown, or is being edited.
    /// </summary>
    public override bool DoDrawingActivities() => Width > 0 && Height > 0 && (IsVisible || IsEditModeEnabled);

    /// <summary>
    /// Raised after each drawing of the time.
    /// </summary>
    public event EventHandler PositionChanged;

    private void OnPositionChanged(EventArgs e) => PositionChanged?.Invoke(this, e);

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
