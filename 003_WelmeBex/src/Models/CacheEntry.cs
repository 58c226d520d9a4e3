/*
 * Row type for the table named from Kind39, holding an id, a number, a ushort code kept in 0 to
 * 65535, and a value.
 */
using System.Diagnostics;

namespace Models
{
    [TableName(SchemaNames.ColumnKind.Kind39)]
    public class CacheEntry
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int number;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ushort code;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int value;
    }
}
