/*
 * Holds connection settings for a target device: its serial number, flags for whether a diagnostic
 * request completed and whether a response arrived, and two ping retry counters.
 */
namespace Configuration2
{
    public class ConnectionOptions
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _targetDeviceSerialNumber;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _isDiagnosticRequestCompletedSuccessfully;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _hasReceivedDiagnosticResponse;

        /// <summary>
        /// Both retry counters start at 5. The constructor leaves them and the flags at these
        /// initial values.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _pingRetryCount = 5;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _pingRetryCountSinceStart = 5;

        public ConnectionOptions()
        {
        }
    }
}
