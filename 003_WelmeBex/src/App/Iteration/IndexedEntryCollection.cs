/*
 * Defines IndexedEntryCollection, an enumerable of IndexedEntry items that also holds four entry
 * fields.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace App.Iteration
{
    public partial class IndexedEntryCollection : IEnumerable<IndexedEntry>
    {
        private IndexedEntry first;
        private IndexedEntry second;
        private IndexedEntry third;
        private IndexedEntry fourth;

        internal IndexedEntryCollection() { }

        /// <summary>
        /// Items come from acrj, so their order and contents follow acrj, not the four fields.
        /// </summary>
        public IEnumerator<IndexedEntry> GetEnumerator()
        {
            return acrj.AsEnumerable().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
