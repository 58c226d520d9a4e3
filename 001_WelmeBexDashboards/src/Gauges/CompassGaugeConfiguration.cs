namespace WelmeBex.Dashboards.Gauges;

public class CompassGaugeConfiguration : RadialGaugeConfiguration
{
    #region Constructor and Initialisation
    public CompassGaugeConfiguration()
        : base(GaugeType.RadialCompact)
    {
    }

    public CompassGaugeConfiguration(GaugeCompassStyle style)
        : this()
    {
        SetStyle(style);
    }
    #endregion
    #region Public Properties
    public GaugeCompassStyle CompassStyle => (GaugeCompassStyle)Style;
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
