/*
 * Stores a parameter id, a byte index and a record kind. Because the index is a byte, it can only
 * hold values from 0 to 255.
 */
namespace Tables {
    using Diagnostics;
    using System.Diagnostics;

    internal class Record {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ParameterId parameter;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte index;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private RecordKind kind;
    }
}
