/*
 * Defines NameList, which exposes the text held in acqo as a lazy sequence of names produced by
 * af.TextLookup.myb.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace App.Iteration
{
    public partial class NameList
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string rawText;

        public NameList()
        {
        }

        public IEnumerable<string> Items
        {
            get
            {
                // Read again on every enumeration; null or empty text yields no items, and empty
                // strings returned by myb are dropped.
                var source = acqo;
                if (!string.IsNullOrEmpty(source))
                    foreach (var v in af.TextLookup.myb(source))
                        if (!string.IsNullOrEmpty(v))
                            yield return v;
            }
        }
    }
}
