/*
 * Wraps a bj.EntryIndex as an ab.Formula, handing index.aasd to the base. It keeps the index along
 * with a linked TimedSessionEvent, two double values and a has-value flag.
 */
using System.Diagnostics;

namespace Formatting
{
    internal class SessionEventWrapper : ab.Formula
    {
        private readonly bj.EntryIndex entryIndex;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TimedSessionEvent sessionEvent;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double firstValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double secondValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool hasValue;

        internal SessionEventWrapper(bj.EntryIndex index)
            : base(index.aasd)
        {
            entryIndex = index;
        }
    }
}
