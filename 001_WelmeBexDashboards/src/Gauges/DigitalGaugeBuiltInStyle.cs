namespace WelmeBex.Dashboards.Gauges;

using System.ComponentModel;

/// <summary>
/// An enumeration of the possible styles of a digital gauge.
/// </summary>
[Obfuscation(ApplyToMembers = true, Exclude = false)]
public enum DigitalGaugeBuiltInStyle
{
    /// <summary>
    /// The dark
    /// </summary>
    [Description("Dark")]
    Dark,

    /// <summary>
    /// The dark white.
    /// </summary>
    [Description("Dark White")]
    DarkWhite,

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
    /// The light.
    /// </summary>
    [Description("Light")]
    Light,

    /// <summary>
    /// The neon green.
    /// </summary>
    [Description("Neon Green")]
    NeonGreen,

    /// <summary>
    /// The neon blue.
    /// </summary>
    [Description("Neon Blue")]
    NeonBlue,

    /// <summary>
    /// The neon orange.
    /// </summary>
    [Description("Neon Orange")]
    NeonOrange,

    /// <summary>
    /// The neon yellow.
    /// </summary>
    [Description("Neon Yellow")]
    NeonYellow,

    /// <summary>
    /// The head up display.
    /// </summary>
    [Description("Head-Up Display")]
    Hud,

    [Description("Classic")]
    Classic,

    [Description("Neon")]
    Neon,

    [Description("Neon Cobalt")]
    NeonCobalt,

    [Description("Neon Gold")]
    NeonGold,

    [Description("Neon Magenta")]
    NeonMagenta,

    [Description("Neon Red")]
    NeonRed,
}
