/*
 * Row type that sqlite-net stores under the table name chosen for ValueKind.Value0. Each row holds
 * an id, name, index, description, a ushort code, a start and length, and a byte array.
 */
using System.Diagnostics;

namespace Storage
{
    /// <summary>
    /// The table name is not a literal. The attribute resolves it through SqlKeywords.nmb when it
    /// is instantiated.
    /// </summary>
    [TableName(SqlKeywords.ValueKind.Value0)]
    public class TableEntry : Domain.air
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int id;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int index;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string description;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ushort code;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int start;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int length;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte[] data;
    }
}
