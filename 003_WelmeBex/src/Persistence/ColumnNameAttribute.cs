/*
 * A sqlite-net ColumnAttribute named by ColumnNames.nth for the given ordinal.
 */
using SQLite;

namespace Persistence
{
    internal class ColumnNameAttribute : ColumnAttribute
    {
        internal ColumnNameAttribute(ColumnNames.ColumnOrdinal ordinal)
            : base(ColumnNames.nth(ordinal))
        {
        }
    }
}
