namespace WelmeBex.Dashboards.Gauges;

using System.ComponentModel;

/// <summary>
/// An enumeration of the possible styles of a clock gauge.
/// </summary>
[Obfuscation(ApplyToMembers = true, Exclude = false)]
public enum ClockGaugeBuiltInStyle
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

    /// <summary>
    /// The neon yellow.
    /// </summary>
    [Description("Neon Yellow")]
    NeonYellow
}

/// <summary>
/// What a digital clock shows.
/// </summary>
public enum ClockTimeFormat
{
    LongTime,
    ShortTime,
    DateTime
}

/// <summary>
/// An enumeration of the possible shapes of a clock gauge.
/// </summary>
[Obfuscation(ApplyToMembers = true, Exclude = false)]
public enum ClockGaugeShape
{
    /// <summary>
    /// The square.
    /// </summary>
    Square = 0,

    /// <summary>
    /// The round.
    /// </summary>
    Round = 1
}
