/*
 * Row type for the table named from Kind49, holding three ints that start at 0 and no id field.
 */
using System.Diagnostics;

namespace Models
{
    [TableName(SchemaNames.ColumnKind.Kind49)]
    public class TripleCounter
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int first;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int second;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int third;
    }
}
