/*
 * Holds scan progress: a list of column mappings with an index, a count and a done flag. The class
 * declares no constructor, so these start as null, 0, 0 and false.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Domain
{
    public class ScanState
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IList<ColumnMapping> columns;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int index;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int count;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool done;
    }
}
