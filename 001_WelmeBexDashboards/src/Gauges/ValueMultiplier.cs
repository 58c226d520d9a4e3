using System.ComponentModel;
using System.Reflection;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Enum for value multipliers
    /// </summary>
    [Obfuscation(ApplyToMembers = true, Exclude = false)]
    public enum ValueMultiplier
    {
        /// <summary>
        /// X1
        /// </summary>
        [Description("1")]  x1 = 1,
        /// <summary>
        /// X1,000
        /// </summary>
        [Description("x1000")]  x1000 = 1000,
    }
}
