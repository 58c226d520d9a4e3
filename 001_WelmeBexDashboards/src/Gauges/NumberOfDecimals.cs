using System.ComponentModel;
using System.Reflection;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Number of decimals
    /// </summary>
    [Obfuscation(ApplyToMembers = true, Exclude = false)]
    public enum NumberOfDecimals
    {
        /// <summary>
        /// The zero
        /// </summary>
        [Description("0")] Zero,
        /// <summary>
        /// The one
        /// </summary>
        [Description("1")] One,
        /// <summary>
        /// The two
        /// </summary>
        [Description("2")] Two,
        /// <summary>
        /// The three
        /// </summary>
        [Description("3")] Three,
        /// <summary>
        /// The four
        /// </summary>
        [Description("4")] Four,
        /// <summary>
        /// The five
        /// </summary>
        [Description("5")] Five,
    }
}
