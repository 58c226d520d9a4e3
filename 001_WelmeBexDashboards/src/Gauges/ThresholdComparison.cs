using WelmeBex.Resources.General;
using System.ComponentModel;
using System.Reflection;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Threshold comparisons
    /// </summary>
    [Obfuscation(ApplyToMembers = true, Exclude = false)]
    public enum ThresholdComparison
    {
        /// <summary>
        /// None
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.NoneLabel)] None,
        /// <summary>
        /// Equal to
        /// </summary>
        [Description("=")]  EqualTo,
        /// <summary>
        /// Not equal to
        /// </summary>
        [Description("≠")]  NotEqualTo,
        /// <summary>
        /// Greater than
        /// </summary>
        [Description(">")]  GreaterThan,
        /// <summary>
        /// Less than
        /// </summary>
        [Description("<")]  LessThan,
        /// <summary>
        /// Less than or equal to
        /// </summary>
        [Description("≤")]  LessThanOrEqual,
        /// <summary>
        /// Greater than or equal to
        /// </summary>
        [Description("≥")]  GreaterThanOrEqual,
    }
}
