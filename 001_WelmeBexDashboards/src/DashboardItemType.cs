namespace WelmeBex.Dashboards;

using Resources;

/// <summary>
/// An enumeration of the possible types of Dashboard Items.
/// </summary>
[Obfuscation(ApplyToMembers = false, Exclude = false)]
public enum DashboardItemType
{
    /// <summary>
    /// The radial gauge.
    /// </summary>
    RadialGauge,
    /// <summary>
    /// The digital gauge.
    /// </summary>
    DigitalGauge,
    /// <summary>
    /// The arc gauge.
    /// </summary>
    ArcGauge,
    /// <summary>
    /// The compass gauge.
    /// </summary>
    CompassGauge,
    /// <summary>
    /// The graph gauge.
    /// </summary>
    GraphGauge,
    /// <summary>
    /// The push button.
    /// </summary>
    PushButton,
    /// <summary>
    /// The map gauge.
    /// </summary>
    MapGauge,
    /// <summary>
    /// The clock
    /// </summary>
    Clock,
    /// <summary>
    /// No type chosen yet.
    /// </summary>
    Unknown = -1
}
