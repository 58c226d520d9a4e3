/*
 * Per-column settings: an order, an enabled flag, ColumnFlags, a Selector, a one-byte mask and a
 * length. No constructor is declared, so each field starts at its default of 0, false or null.
 */
using Model;

using System.Diagnostics;

namespace Domain
{
    public class ColumnOptions
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int order;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool enabled;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ColumnFlags flags;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Selector selector;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte mask;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int length;
    }
}
