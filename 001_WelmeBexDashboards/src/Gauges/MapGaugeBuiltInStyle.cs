using System.ComponentModel;
using System.Reflection;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Map gauge built in styles
    /// </summary>
    [Obfuscation(ApplyToMembers = true, Exclude = false)]
    public enum MapGaugeBuiltInStyle
    {
        /// <summary>
        /// The light bevel
        /// </summary>
        [Description("Light Bevel")] LightBevel,
        /// <summary>
        /// The dark bevel
        /// </summary>
        [Description("Dark Bevel")] DarkBevel,
        /// <summary>
        /// The no bevel
        /// </summary>
        [Description("No Bevel")] NoBevel,
    }
}
