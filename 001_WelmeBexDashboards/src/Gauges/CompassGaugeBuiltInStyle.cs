namespace WelmeBex.Dashboards.Gauges;

using System.ComponentModel;

/// <summary>
/// An enumeration of the possible styles of a compass gauge.
/// </summary>
[Obfuscation(ApplyToMembers = true, Exclude = false)]
public enum CompassGaugeBuiltInStyle
{
    /// <summary>
    /// The dark
    /// </summary>
    [Description("Dark")]
    Dark,

    /// <summary>
    /// The dark blue.
    /// </summary>
    [Description("Dark Blue")]
    DarkBlue,

    /// <summary>
    /// The dark red.
    /// </summary>
    [Description("Dark Red")]
    DarkRed,

    /// <summary>
    /// The bevel.
    /// </summary>
    [Description("Bevel")]
    Bevel,

    /// <summary>
    /// The light.
    /// </summary>
    [Description("Light")]
    Light,

    [Description("Classic")]
    Classic,

    [Description("Retro")]
    Retro
}
