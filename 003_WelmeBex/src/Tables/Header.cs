/*
 * Records when a set of samples was taken, along with the per-parameter series and groups, a
 * completion flag and an optional note. Timestamp, completion flag and note are readonly and fixed
 * at construction. Series and groups are not readonly and are set through their properties.
 */
namespace Tables {
    using Diagnostics;
    using System;
    using System.Diagnostics;

    internal partial class Header {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly DateTime timestamp;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SeriesMap series;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private GroupMap groups;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool isComplete;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string note;

        /// <summary>
        /// Stamps the header with TickTimer.Now at the moment it is constructed.
        /// </summary>
        internal Header(SeriesMap series, GroupMap groups, bool isComplete, string note = null) : this(TickTimer.Now, series, groups, isComplete, note)
        {
        }

        internal Header(DateTime timestamp, SeriesMap series, GroupMap groups, bool isComplete, string note = null)
        {
            this.timestamp = timestamp;
            this.Series = series;
            this.Groups = groups;
            this.isComplete = isComplete;
            this.note = note;
        }
    }
}
