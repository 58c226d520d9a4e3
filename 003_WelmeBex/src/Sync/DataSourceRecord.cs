/*
 * A Domain.ColumnMapping that also implements Analysis.Binding.ht. It wraps a Database.Summary
 * fixed at construction, plus an index and a label builder that start unset.
 */
using System.Diagnostics;

namespace Sync
{
    internal class DataSourceRecord : Domain.ColumnMapping, Analysis.Binding.ht
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Database.Summary summary;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int index;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Analysis.Binding.LabelBuilder labelBuilder;

        public DataSourceRecord(Database.Summary source)
        {
            summary = source;
        }
    }
}
