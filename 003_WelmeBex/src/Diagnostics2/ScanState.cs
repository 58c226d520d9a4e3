/*
 * Holds whether a scan has finished and the set of parameter ids it covered; the set keeps each id
 * at most once.
 */
namespace Diagnostics2 {
    using Diagnostics;
    using System.Collections.Generic;
    using System.Diagnostics;

    public class ScanState {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isComplete;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private HashSet<ParameterId> parameters;
    }
}
