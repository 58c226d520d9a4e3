/*
 * A sqlite-net TableAttribute named by RecordColumns.nup for the given role.
 */
using SQLite;

namespace Sync
{
    internal class TableKeyAttribute : TableAttribute
    {
        internal TableKeyAttribute(RecordColumns.ColumnRole role)
            : base(RecordColumns.nup(role))
        {
        }
    }
}
