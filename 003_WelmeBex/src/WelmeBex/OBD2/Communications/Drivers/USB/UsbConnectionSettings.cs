/*
 * Holds the settings for USB connections: a broadcast receiver manager exposed read-only, and the
 * label for an automatic USB connection.
 */
using WelmeBex.OBD2.Interfaces;

namespace WelmeBex.OBD2.Communications.Drivers.USB
{
    /// <summary>
    /// Settings specific to USB adapter connections.
    /// </summary>
    public class UsbConnectionSettings : ConnectionSettings
    {
        private readonly IBroadcastReceiverManager broadcastReceiverManager;

        private static readonly string UsbAutomatic = "USB(automatic)";

        public IBroadcastReceiverManager BroadcastReceiverManager { get; }
    }
}
