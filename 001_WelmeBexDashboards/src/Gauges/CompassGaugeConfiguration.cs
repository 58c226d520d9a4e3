namespace WelmeBex.Dashboards.Gauges;

public class CompassGaugeConfiguration : RadialGaugeConfiguration
{
    #region Constructor and Initialisation
    /// <summary>
    /// A compass's scale runs once round, from 0 to 360 degrees.
    /// </summary>
    public const double CompassMinValue = 0;

    public const double CompassMaxValue = 360;

    public CompassGaugeConfiguration()
        : base(GaugeType.RadialCompact)
    {
        MinValue = CompassMinValue;
        MaxValue = CompassMaxValue;
    }

    public CompassGaugeConfiguration(GaugeCompassStyle style)
        : this()
    {
        SetStyle(style);
    }
    #endregion
    #region Public Properties
    public GaugeCompassStyle CompassStyle => (GaugeCompassStyle)Style;

    /// <summary>
    /// Settings an item gives the compass, kept in its style: the reading shown in the centre,
    /// the face, the reading's, the ticks' and the rose's colours, and the needle's.
    /// </summary>
    public bool ShowDigitalInCenter
    {
        set => Style.Frame.ValueVisible = value;
    }

    public WelmeBex.Core.Graphics.Color FaceColor
    {
        set => Style.Frame.InnerBackgroundColor = value;
    }

    public WelmeBex.Core.Graphics.Color ValueTextColor
    {
        set => Style.Axis.ValueTextColor = new(value);
    }

    public WelmeBex.Core.Graphics.Color MajorTickColor
    {
        set => Style.Axis.MajorTicks.Color = value;
    }

    public WelmeBex.Core.Graphics.Color MinorTickColor
    {
        set => Style.Axis.MinorTicks.Color = value;
    }

    public WelmeBex.Core.Graphics.Color ContentColor
    {
        set => CompassStyle.Rose.Color = value;
    }

    public WelmeBex.Core.Graphics.Color ArrowColor
    {
        set => Style.Needle.Color = value;
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Only casts the style to the compass type, which throws if it is not a GaugeCompassStyle, and
    /// then raises a configuration change.
    /// </summary>
    public override void SetStyle(GaugeStyle style)
    {
        base.SetStyle(style);
        var compassStyle = (GaugeCompassStyle)style;

        notifyConfigurationChanged();
    }
    #endregion
}
