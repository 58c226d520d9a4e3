/*
 * Groups a LimitValue with a TimingInfo. The internal constructor supplies fresh default instances
 * of both.
 */
using SQLite;
namespace Diagnostics
{
    public partial class PairSettings : ParameterBase
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly LimitValue limit;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly TimingInfo timing;
        /// <summary>
        /// Neither constructor sets this field, so it starts as false.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        bool enabled;
        /// <summary>
        /// Both references are kept as passed, so the caller's objects are shared and not copied.
        /// </summary>
        public PairSettings(LimitValue limit, TimingInfo timing)
        {
            this.limit = limit;
            this.timing = timing;
        }

        internal PairSettings() : this(new LimitValue(), new TimingInfo())
        {
        }
    }
}
