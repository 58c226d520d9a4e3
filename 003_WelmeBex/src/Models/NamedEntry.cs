/*
 * Row type, derived from Persistence2.DataRecordBase, for the table named from Kind41, with an id,
 * a name and a description.
 */
using System.Diagnostics;

using Storage.Records;

namespace Models
{
    [TableName(SchemaNames.ColumnKind.Kind41)]
    public class NamedEntry : Persistence2.DataRecordBase
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string description;
    }
}
