using WelmeBex.Core.Logging;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;
using WelmeBex.Resources;

using Exception = System.Exception;
using Process = System.Diagnostics.Process;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE
{
    /// <summary>
    /// Performs a Bluetooth LE scan to identify OBDII adapters.
    /// Runs on a background thread.
    /// </summary>
    public class BluetoothLeScanHelper : IDisposable
    {
        private readonly IMessageLogService messageLogService;
        /// <summary>
        /// Created for the scan and released in Dispose.
        /// </summary>
        private IBluetoothLEScanManager bleScanManager;
    }
}
