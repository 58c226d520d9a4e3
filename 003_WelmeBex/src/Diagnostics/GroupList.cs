/*
 * Holds the group entries of a report, and DiagnosticReport substitutes an empty list when no
 * GroupList is given.
 */
using System.Collections.Generic;

namespace Diagnostics
{
    /// <summary>
    /// A list of group entries.
    /// </summary>
    public class GroupList
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly List<GroupEntry> entries;

        public GroupList(List<GroupEntry> entries)
        {
            this.entries = entries;
        }
    }
}
