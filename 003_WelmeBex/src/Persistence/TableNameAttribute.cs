/*
 * A sqlite-net TableAttribute named by ColumnNames.nth for the given ordinal.
 */
using SQLite;

namespace Persistence
{
    internal class TableNameAttribute : TableAttribute
    {
        internal TableNameAttribute(ColumnNames.ColumnOrdinal ordinal)
            : base(ColumnNames.nth(ordinal))
        {
        }
    }
}
