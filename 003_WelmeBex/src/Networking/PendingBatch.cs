/*
 * Holds a pending batch as a Domain.ColumnMapping: an order, a parameter id, two detail values and
 * a filter group.
 */
using System.Diagnostics;

namespace Networking
{
    public class PendingBatch : Domain.ColumnMapping
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private App.Data2.Order order;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Diagnostics.ParameterId parameterId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private App.Data2.ei firstDetail;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private App.Data2.ee secondDetail;

        /// <summary>
        /// Created with each instance, and readonly, so only construction can replace it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly Filters.FilterGroup filters = new Filters.FilterGroup();
    }
}
