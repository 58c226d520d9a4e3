namespace WelmeBex.Dashboards.Gauges;

using System.ComponentModel;

/// <summary>
/// An enumeration of the possible styles of a graph gauge.
/// </summary>
[Obfuscation(ApplyToMembers = true, Exclude = false)]
public enum GraphGaugeBuiltInStyle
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
    /// The light.
    /// </summary>
    [Description("Light")]
    Light,

    /// <summary>
    /// The frameless.
    /// </summary>
    [Description("Frameless")]
    Frameless,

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

    [Description("Default Green")]
    DefaultGreen,

    [Description("Default Gray")]
    DefaultGray,

    [Description("Default Orange")]
    DefaultOrange,

    [Description("Default Yellow")]
    DefaultYellow,

    [Description("Default Cyan")]
    DefaultCyan,

    [Description("Default Purple")]
    DefaultPurple,

    [Description("Default Red")]
    DefaultRed,

    [Description("Default Blue")]
    DefaultBlue,

    [Description("Black Green")]
    BlackGreen,

    [Description("Black Gray")]
    BlackGray,

    [Description("Black Orange")]
    BlackOrange,

    [Description("Black Yellow")]
    BlackYellow,

    [Description("Black Cyan")]
    BlackCyan,

    [Description("Black Purple")]
    BlackPurple,

    [Description("Black Red")]
    BlackRed,

    [Description("Black Blue")]
    BlackBlue,

    [Description("Neon Red")]
    NeonRed,

    [Description("Neon Cyan")]
    NeonCyan,

    [Description("Neon Purple")]
    NeonPurple
}
