/*
 * Extends the scan state with three monitor flags that start true. It also has its own completion
 * flag, separate from the private one in ScanState.
 */
namespace Diagnostics2 {
    using System.Diagnostics;

    public class ReadinessStatus : ScanState {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isComplete;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool misfireMonitor = true;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool fuelMonitor = true;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool componentMonitor = true;
    }
}
