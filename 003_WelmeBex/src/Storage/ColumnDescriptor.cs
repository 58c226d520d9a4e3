/*
 * A ColumnMapping that also implements ajo. It adds a start, length, index, ushort code,
 * ParameterId and enabled flag. No constructor is declared, so these start at their defaults.
 */
using System.Diagnostics;

using Domain;
using Diagnostics;

namespace Storage
{
    public class ColumnDescriptor : ColumnMapping, ajo
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int start;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int length;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int index;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ushort code;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ParameterId parameter;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool enabled;
    }
}
