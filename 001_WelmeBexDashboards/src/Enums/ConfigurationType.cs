namespace WelmeBex.Dashboards.Enums
{
    /// <summary>
    /// The configuration a template styles: one per kind of gauge.
    /// </summary>
    public enum ConfigurationType
    {
        RadialGaugeConfiguration,
        DigitalGaugeConfiguration,
        ArcGaugeConfiguration,
        CompassGaugeConfiguration,
        GraphGaugeConfiguration,
        PushButtonGaugeConfiguration,
        MapGaugeConfiguration,
        ClockGaugeConfiguration,
    }
}
