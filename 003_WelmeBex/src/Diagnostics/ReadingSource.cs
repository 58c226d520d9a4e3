/*
 * Supplies readings through the connection manager from Holder and reports status through
 * IStatusSource, keeping a session event and a selection that starts as SelectionList.None.
 */
using System;
using Configuration3;

namespace Diagnostics
{
    /// <summary>
    /// Source of readings.
    /// </summary>
    public class ReadingSource : Holder, IStatusSource
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private EventHandler<SessionEventArgs> sessionChanged;
        private SelectionList selection = SelectionList.None;

        internal ReadingSource(ConnectionManager manager)
            : base(manager)
        {
        }
    }
}
