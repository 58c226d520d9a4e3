/*
 * Bundles reading groups, a status list and the trouble code they were taken with. A null reading
 * list becomes an empty one with capacity 0, so readings is never null. Statuses and code are kept
 * as given.
 */
namespace Diagnostics2 {
    using Diagnostics;
    using Readings;
    using System.Diagnostics;

    public class Snapshot {
        private readonly StatusList statuses;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ReadingGroupList readings;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TroubleCode code;

        internal Snapshot(ReadingGroupList readings, StatusList statuses, TroubleCode code)      {
            this.readings = readings ?? new ReadingGroupList(0);
            this.statuses = statuses;
            this.code = code;
        }
    }
}
