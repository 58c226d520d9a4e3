using System.ComponentModel;
using System.Reflection;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Enum for radial gauge styles.
    /// </summary>
    [Obfuscation(ApplyToMembers = true, Exclude = false)]
    public enum RadialGaugeBuiltInStyle
    {
        /// <summary>
        /// Dark
        /// </summary>
        [Description("Dark")]  Dark,
        /// <summary>
        /// Dark Fill
        /// </summary>
        [Description("Dark Fill")]  DarkFill,
        /// <summary>
        /// Dark Blue Fill
        /// </summary>
        [Description("Dark Blue Fill")]  DarkBlueFill,
        /// <summary>
        /// Dark Red Fill
        /// </summary>
        [Description("Dark Red Fill")]   DarkRedFill,
        /// <summary>
        /// Bevel
        /// </summary>
        [Description("Bevel")]   Bevel,
        /// <summary>
        /// Light
        /// </summary>
        [Description("Light")]   Light,
        /// <summary>
        /// Neon Green
        /// </summary>
        [Description("Neon Green")]   NeonGreen,
        /// <summary>
        /// Neon Blue
        /// </summary>
        [Description("Neon Blue")]   NeonBlue,
        /// <summary>
        /// Neon Orange
        /// </summary>
        [Description("Neon Orange")]   NeonOrange,
        /// <summary>
        /// Neon Yellow
        /// </summary>
        [Description("Neon Yellow")]   NeonYellow,
        [Description("Neon Red")]   NeonRed,
        [Description("Neon Cyan")]   NeonCyan,
        [Description("Neon Purple")]   NeonPurple,
    }
}
