/*
 * Collects fault codes and fault groups together with a flag telling whether the catalog is
 * complete.
 */
using System.Collections.Generic;

namespace Diagnostics
{
    /// <summary>
    /// A catalog of fault codes and fault groups.
    /// </summary>
    public class FaultCatalog
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly List<FaultCode> codes;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly List<FaultGroup> groups;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly bool isComplete;

        public FaultCatalog(List<FaultCode> codes, List<FaultGroup> groups, bool isComplete)
        {
            // The lists are stored by reference, not copied, and null arguments are not replaced.
            this.codes = codes;
            this.groups = groups;
            this.isComplete = isComplete;
        }
    }
}
