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

        /// <summary>
        /// Signal strength steps in dBm between the bars a device list shows.
        /// </summary>
        public const int SignalStrengthInterval = 20;

        public BluetoothLeScanHelper(IMessageLogService messageLogService = null)
        {
            this.messageLogService = messageLogService;
        }

        /// <summary>
        /// Raised for each device that the scan finds.
        /// </summary>
        public event Action<IDiscoveredBleDevice> OnDeviceFound;

        /// <summary>
        /// Scans until the timeout or the cancellation and returns the devices found; without
        /// Bluetooth LE the list is empty.
        /// </summary>
        public async Task<IReadOnlyList<IDiscoveredBleDevice>> StartScanningAsync(CancellationToken cancellationToken)
        {
            bleScanManager?.Dispose();
            bleScanManager = new BluetoothLEScanManager(messageLogService);
            if (!await bleScanManager.IsBluetoothLESupportedAsync().ConfigureAwait(false) || !await bleScanManager.IsBluetoothEnabledAsync().ConfigureAwait(false))
                return [];
            var options = BluetoothLEScanOptions.Default;
            options.OnDeviceDiscovered = device => OnDeviceFound?.Invoke(device);
            var results = await bleScanManager.ScanForDevicesAsync(options, cancellationToken).ConfigureAwait(false);
            return results.DiscoveredDevices;
        }

        public void Dispose() => bleScanManager?.Dispose();
    }
}
