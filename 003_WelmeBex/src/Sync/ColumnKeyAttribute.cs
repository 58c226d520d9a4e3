/*
 * A sqlite-net ColumnAttribute named by RecordColumns.nup for the given role.
 */
using SQLite;

namespace Sync
{
    internal class ColumnKeyAttribute : ColumnAttribute
    {
        internal ColumnKeyAttribute(RecordColumns.ColumnRole role)
            : base(RecordColumns.nup(role))
        {
        }
    }
}
