/*
 * Wraps the KeyMapping array passed to the internal constructor, keeping the caller's array rather
 * than a copy.
 */
using System.Diagnostics;

namespace Domain
{
    public class KeyMappingList
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly KeyMapping[] mappings;

        internal KeyMappingList(KeyMapping[] mappings)
        {
            this.mappings = mappings;
        }

    }
}
