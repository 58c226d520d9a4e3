/*
 * Counts one scan's trouble codes by status and keeps them together with a snapshot. The
 * constructor walks the code array once and adds one to the pending, stored, permanent, historical
 * or current tally for each code. A code with any other status is counted nowhere.
 */
namespace Diagnostics2 {
    using System.Diagnostics;

    public partial class CodeCounts {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TroubleCode[] codes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int pending;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int stored;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int permanent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int historical;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int current;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Snapshot snapshot;

        internal CodeCounts(TroubleCode[] codes, Snapshot snapshot)
        {
            this.codes = codes;
            this.snapshot = snapshot;
            // The array is read back through the Codes property. If it is null, every tally stays
            // at its default of 0.
            if (this.Codes != null)
            {
                foreach (TroubleCode code in this.Codes)
                {
                    int count;
                    // Each branch takes the value its count property reports, adds one and stores
                    // the result in the matching field. Continue then skips the remaining tests,
                    // so each code adds to at most one tally. For example, when the properties
                    // report the fields, statuses Stored, Pending, Stored leave stored at 2,
                    // pending at 1 and the rest at 0.
                    if (code.Status == CodeStatus.Pending)
                    {
                        count = this.PendingCount;
                        this.pending = count + 1;
                        continue;
                    }
                    if (code.Status == CodeStatus.Stored)
                    {
                        count = this.StoredCount;
                        this.stored = count + 1;
                        continue;
                    }
                    if (code.Status == CodeStatus.Permanent)
                    {
                        count = this.PermanentCount;
                        this.permanent = count + 1;
                        continue;
                    }
                    if (code.Status == CodeStatus.Historical)
                    {
                        count = this.HistoricalCount;
                        this.historical = count + 1;
                        continue;
                    }
                    if (code.Status == CodeStatus.Current)
                    {
                        count = this.CurrentCount;
                        this.current = count + 1;
                    }
                }
            }
        }
    }
}
