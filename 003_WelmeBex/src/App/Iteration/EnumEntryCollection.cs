/*
 * Defines EnumEntryCollection, an enumerable of EnumEntry items that also holds six entry fields.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace App.Iteration
{
    public partial class EnumEntryCollection : IEnumerable<EnumEntry>
    {
        private EnumEntry first;
        private EnumEntry second;
        private EnumEntry third;
        private EnumEntry fourth;
        private EnumEntry fifth;
        private EnumEntry sixth;

        internal EnumEntryCollection() { }

        /// <summary>
        /// Items come from acrb, so their order and contents are those of acrb, not of the six
        /// fields.
        /// </summary>
        public IEnumerator<EnumEntry> GetEnumerator()
        {
            return acrb.AsEnumerable().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
