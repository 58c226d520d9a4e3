using System.ComponentModel;
using System.Reflection;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Enum for push button gauge styles.
    /// </summary>
    [Obfuscation(ApplyToMembers = true, Exclude = false)]
    public enum PushButtonGaugeBuiltInStyle
    {
        /// <summary>
        /// Dark
        /// </summary>
        [Description("Dark")] Dark,
        /// <summary>
        /// Dark Blue
        /// </summary>
        [Description("Dark Blue")] DarkBlue,
        /// <summary>
        /// Dark Red
        /// </summary>
        [Description("Dark Red")] DarkRed,
        /// <summary>
        /// Bevel
        /// </summary>
        [Description("Bevel")] Bevel,
        /// <summary>
        /// Light
        /// </summary>
        [Description("Light")] Light,
        /// <summary>
        /// Neon Green
        /// </summary>
        [Description("Neon Green")] NeonGreen,
        /// <summary>
        /// Neon Blue
        /// </summary>
        [Description("Neon Blue")] NeonBlue,
        /// <summary>
        /// Neon Orange
        /// </summary>
        [Description("Neon Orange")] NeonOrange,
        /// <summary>
        /// Neon Yellow
        /// </summary>
        [Description("Neon Yellow")] NeonYellow,
        [Description("Neon Red")] NeonRed,
        [Description("Neon Cyan")] NeonCyan,
        [Description("Neon Purple")] NeonPurple,
    }
}
