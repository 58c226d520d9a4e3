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
                foreach (aiv item in adil)
                {
                    // A comma is added only once the builder holds text, so there is never a
                    // leading or trailing comma. Empty values still matter: items "A", "", "C"
                    // give "A,,C", but a leading empty item adds no comma, so "", "B" gives "B".
                    if (builder.Length > 0)
                    {
                        builder.Append(',');
                    }
                    builder.Append(item.adik);
                }
                return builder.ToString();
            }
        }
    }
}
