/*
 * Pairs one fault code with the range checks that belong to it.
 */
using System.Collections.Generic;

namespace Diagnostics
{
    /// <summary>
    /// A fault code with its range checks
    /// </summary>
    public class FaultGroup
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly FaultCode code;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly List<RangeCheck> checks;

        /// <summary>
        /// Initializes a new instance of the <see cref="FaultGroup"/> class.
        /// </summary>
        /// <param name="code">The fault code.</param>
        /// <param name="checks">The range checks.</param>
        public FaultGroup(FaultCode code, List<RangeCheck> checks)
        {
            // Both references are kept as passed, and since the list is not copied, changes made
            // to it elsewhere are visible here.
            this.code = code;
            this.checks = checks;
        }
    }
}
