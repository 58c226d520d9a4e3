/*
 * Holds an enabled flag and an integer limit. The public constructor sets both values.
 */
using SQLite;
namespace Diagnostics
{
    public partial class LimitValue
    {
        public const double MinLimit = 1;
        public const double MaxLimit = 65535;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        bool enabled;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        int limit;
        public LimitValue(bool enabled, int limit)
        {
            abmu = enabled;
            abmv = limit;
        }

        /// <summary>
        /// Leaves enabled false and limit 0, the type defaults.
        /// </summary>
        internal LimitValue()
        {
        }
    }
}
