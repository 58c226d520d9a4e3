/*
 * A level setting shaped like ScaleRange, but with an lg mode in place of the alternate flag. The
 * public constructor sets abmm to true to mark the range as defined. The internal constructor sets
 * abmm to false, and enabled, mode, factor and steps keep their type defaults.
 */
using SQLite;
namespace Diagnostics
{
    public partial class LevelRange : ParameterBase
    {
        /// <summary>
        /// These are const, so their values are compiled into any caller that reads them.
        /// </summary>
        public const double Epsilon = 0.01;
        public const double MidScale = 65.53;
        public const double UnitScale = 1;
        public const double MaxScale = 65534;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        bool isDefined;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        bool enabled;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        lg mode;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        double factor;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        int steps;
        /// <summary>
        /// Each argument is written to its matching abm member, and abmm becomes true.
        /// </summary>
        public LevelRange(bool enabled, double factor, lg mode, int steps)
        {
            abmm = true;
            abmn = enabled;
            abmp = factor;
            abmo = mode;
            abmq = steps;
        }

        /// <summary>
        /// Used where a range object must exist before any real values are known.
        /// </summary>
        internal LevelRange()
        {
            abmm = false;
        }
    }
}
