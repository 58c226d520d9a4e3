/*
 * Groups a DeviceKey with four private boolean flags, which start out false.
 */
namespace App.Bluetooth
{
    using Tokens;
#nullable enable
    internal class ConnectionFlags
    {
        private DeviceKey key;

        /// <summary>
        /// DebuggerBrowsable Never hides each flag from debugger variable windows; it changes
        /// display only, not runtime behavior.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool firstFlag;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool secondFlag;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool thirdFlag;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool fourthFlag;
#nullable restore
    }
}
