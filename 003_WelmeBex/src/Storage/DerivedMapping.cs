/*
 * An aio built from a ColumnDescriptor that also keeps the TimetableEntry given with it. The entry
 * is readonly and fixed at construction.
 */
using System.Diagnostics;

using Models;
using Domain;

namespace Storage
{
    public class DerivedMapping : aio
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TimetableEntry entry;

        internal DerivedMapping(ColumnDescriptor descriptor, TimetableEntry entry) : base(descriptor)
        {
            this.entry = entry;
        }
    }

}
