/*
 * Row type for the table named from Kind42, holding an id and one text.
 */
using System.Diagnostics;

namespace Models
{
    [TableName(SchemaNames.ColumnKind.Kind42)]
    public class ShortRecord
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string text;
    }
}
