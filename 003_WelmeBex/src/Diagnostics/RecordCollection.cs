/*
 * An enumerable collection of RecordItem readings that starts at a given time and also carries a
 * name, a ParameterId and a kind. Three constructors chain down to the full one. The parameterless
 * one takes its start time from TickTimer.acfo. The next fills in a list with room for 5000 items,
 * the gxr mode, a null name, ParameterId(16) and ab.ye.msw. Enumeration yields the items in list
 * order.
 */
using SQLite;
using System;
namespace Diagnostics
{
    public partial class RecordCollection : System.Collections.Generic.IEnumerable<RecordItem>, System.Collections.IEnumerable
    {
        public static readonly string HeaderText;
        public static readonly string FooterText;
        readonly System.Collections.Generic.List<RecordItem> items;
        readonly DateTime startTime;
        string name;
        ParameterId parameter;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly ab.ye kind;
        /// <summary>
        /// No constructor sets this field, so it is null until something assigns it.
        /// </summary>
        System.Collections.Generic.List<App.Iteration.RegistryEntry> registryEntries;
        internal RecordCollection() : this(TickTimer.acfo)
        {
        }
        /// <summary>
        /// A capacity of 5000 only preallocates space; the list still grows past it when more items
        /// are added.
        /// </summary>
        internal RecordCollection(DateTime startTime) : this(startTime, new System.Collections.Generic.List<RecordItem>(5000), TaskExtensions.__n8aabab9ba98811ca008e8883.gxr, null, new ParameterId(16), ab.ye.msw)
        {
        }
        internal RecordCollection(DateTime startTime, System.Collections.Generic.List<RecordItem> items, TaskExtensions.__n8aabab9ba98811ca008e8883 mode, string name, ParameterId parameter, ab.ye kind)
        {
            this.kind = kind;
            this.startTime = startTime;
            // The list is stored by reference, so whoever passed it in shares the same items with
            // this collection.
            this.items = items;
            hbs = mode;
            this.name = name;
            this.parameter = parameter;
        }
        /// <summary>
        /// This is List&lt;T&gt;'s enumerator, so adding or removing items while enumerating throws
        /// InvalidOperationException.
        /// </summary>
        public System.Collections.Generic.IEnumerator<RecordItem> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        /// <summary>
        /// The non-generic form just forwards to the generic enumerator.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        static RecordCollection()
        {
            HeaderText = (string)App.Core.ResourceLookup.alrv();
            FooterText = (string)App.Core.ResourceLookup.alrw();
        }
    }
}
