/*
 * Joins the adik values of the items reported by adil into one comma-separated string for display.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace Domain
{
    public partial class NameList
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly List<aiv> items;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private aiv current;

        internal NameList(List<aiv> items)
        {
            this.items = items;
        }

        public override string ToString()
        {
            // Returns an empty string when adil is null or holds no items, and returns the single
            // item's adik directly when it holds one.
            if (adil == null || adil.Count == 0)
                return string.Empty;
            else if (adil.Count == 1)
                return adil[0].adik;
            else
            {
                StringBuilder builder = new StringBuilder();
                bool first = true;
                foreach (aiv item in adil)
                {
                    // A comma is added before every item but the first, so there is never a
                    // leading or trailing comma. Empty values still matter: items "A", "", "C"
                    // give "A,,C", and a leading empty item keeps its place, so "", "B" gives ",B".
                    if (!first)
                    {
                        builder.Append(',');
                    }
                    first = false;
                    builder.Append(item.adik);
                }
                return builder.ToString();
            }
        }
    }
}
