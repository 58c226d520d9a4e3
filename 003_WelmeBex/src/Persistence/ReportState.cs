/*
 * Holds per-report state as a Domain.ColumnMapping: a package entry, a parameter id, an entry
 * group and an optional ordinal.
 */
using System.Diagnostics;

namespace Persistence
{
    public class ReportState : Domain.ColumnMapping
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Catalog.Entries.PackageEntry packageEntry;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Diagnostics.ParameterId parameterId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Catalog.Grouping.EntryGroup entryGroup;

        /// <summary>
        /// It is nullable, so it starts as null rather than 0 until assigned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int? ordinal;
    }
}
