using WelmeBex.Resources.General;
using System.Reflection;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Graph gauge types
    /// </summary>
    [Obfuscation(ApplyToMembers = true, Exclude = false)]
    public enum GraphGaugeType
    {
        /// <summary>
        /// Line
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.Graph_Line)] Line,
        /// <summary>
        /// Bar
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.Graph_Bar)] Bar,
        /// <summary>
        /// Dots
        /// </summary>
        Dot,
        CHART = Bar,
        DOT = Dot,
        LINE = Line,
    }

}
