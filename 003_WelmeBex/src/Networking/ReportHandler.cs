/*
 * Wraps a Filters.FilterBinding as an ab.Formula, passing binding.aams to the base. It keeps the
 * binding, a linked LeveledItem, two double values and a has-value flag.
 */
using System.Diagnostics;

namespace Networking
{
    internal class ReportHandler : ab.Formula
    {
        private readonly Filters.FilterBinding filterBinding;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private LeveledItem item;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double firstValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double secondValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool hasValue;

        internal ReportHandler(Filters.FilterBinding binding)
            : base(binding.aams)
        {
            filterBinding = binding;
        }
    }
}
