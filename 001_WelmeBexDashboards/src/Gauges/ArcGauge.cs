namespace WelmeBex.Dashboards.Gauges;

using System.ComponentModel;
using WelmeBex.Resources.General;

/// <summary>
/// An enumeration of the possible styles of an arc gauge.
/// </summary>
[Obfuscation(ApplyToMembers = true, Exclude = false)]
public enum ArcGaugeBuiltInStyle
{
    [Description("Neon")]
    ArcNeon,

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
    NeonYellow
}

/// <summary>
/// An enumeration of the possible locations for an arc gauge on the screen.
/// </summary>
[Obfuscation(ApplyToMembers = true, Exclude = false)]
public enum ArcGaugeLocation
{
    /// <summary>
    /// On left edge.
    /// </summary>
    [GeneralResourcefulDescription(StringsKeys.Left)]
    Left,

    /// <summary>
    /// On right edge.
    /// </summary>
    [GeneralResourcefulDescription(StringsKeys.Right)]
    Right,

    /// <summary>
    /// On top edge.
    /// </summary>
    [GeneralResourcefulDescription(StringsKeys.Top)]
    Top,

    /// <summary>
    /// On bottom edge.
    /// </summary>
    [GeneralResourcefulDescription(StringsKeys.Bottom)]
    Bottom
}
