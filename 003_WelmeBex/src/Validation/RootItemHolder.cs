/*
 * A Domain.ColumnMapping holding one Database.DocumentSummaryView, unset until assigned.
 */
using System.Diagnostics;

namespace Validation
{
    public class RootItemHolder : Domain.ColumnMapping
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Database.DocumentSummaryView summaryView;
    }
}
