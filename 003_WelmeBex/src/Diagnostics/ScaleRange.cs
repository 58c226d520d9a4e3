/*
 * A scale setting that records whether it was explicitly defined, along with an enabled flag, an
 * alternate flag, a factor and a step count. The public constructor marks it defined by setting
 * abmh to true; the internal one sets abmh to false and leaves the other values at their defaults.
 */
using SQLite;
namespace Diagnostics
{
    public partial class ScaleRange
    {
        /// <summary>
        /// Constants are copied into callers at compile time. The Alt set holds the same numbers as
        /// the main set, but changing one set does not change the other.
        /// </summary>
        public const double MinScale = 7;
        public const double MidScale = 65.53;
        public const double UnitScale = 1;
        public const double MaxScale = 65534;
        public const double MinScaleAlt = 7;
        public const double MidScaleAlt = 65.53;
        public const double UnitScaleAlt = 1;
        public const double MaxScaleAlt = 65534;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        bool isDefined;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        bool enabled;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        bool alternate;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        double factor;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        int steps;
        /// <summary>
        /// Setting abmh to true is what sets a configured range apart from the default one.
        /// </summary>
        public ScaleRange(bool enabled, double factor, bool alternate, int steps)
        {
            abmh = true;
            abmi = enabled;
            abmk = factor;
            abmj = alternate;
            abml = steps;
        }

        /// <summary>
        /// The other fields keep their defaults: false, false, 0.0 and 0.
        /// </summary>
        internal ScaleRange()
        {
            abmh = false;
        }
    }
}
