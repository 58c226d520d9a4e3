/*
 * Wraps a Catalog.Grouping.EntryOwner as an ab.Formula, passing owner.aail to the base. It keeps
 * the owner, a linked ReportEvent, two double values and a has-value flag.
 */
using System.Diagnostics;

namespace Persistence
{
    internal class ReportEventWrapper : ab.Formula
    {
        private readonly Catalog.Grouping.EntryOwner entryOwner;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ReportEvent reportEvent;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double firstValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double secondValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool hasValue;

        /// <summary>
        /// A null owner throws NullReferenceException while the base arguments are built, before
        /// the body runs.
        /// </summary>
        internal ReportEventWrapper(Catalog.Grouping.EntryOwner owner)
            : base(owner.aail)
        {
            entryOwner = owner;
        }
    }
}
