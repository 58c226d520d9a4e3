/*
 * Wraps the InTheHand.Bluetooth scanning API to find Bluetooth LE devices within a bounded time.
 * ScanForDevicesAsync subscribes OnAdvertisementReceived to the library's advertisement event and
 * starts a scan. It then waits on a TaskCompletionSource that the handler completes once a wanted
 * device appears, and afterwards stops, unsubscribes and returns a snapshot of the devices seen.
 * The scan in progress lives in activeScanState, which the handler reads and Dispose uses to end
 * the wait early. Bluetooth availability is asked once per process and kept in a static field;
 * BluetoothLEScanOptions and BluetoothLEScanResults carry the scan's input and output.
 */
using System.Reflection;
using InTheHand.Bluetooth;
using WelmeBex.Core.Logging;
using WelmeBex.Resources;
using Exception = System.Exception;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE
{
    /// <summary>
    /// Scans for Bluetooth LE OBD adapters.
    /// </summary>
    [Obfuscation(Exclude = false, ApplyToMembers = true, Feature = "SpecialNamespace=\"n\", SpecialName=\"qm\"")]
    public class BluetoothLEScanManager : IBluetoothLEScanManager, IDisposable
    {
        private readonly IMessageLogService messageLogService;
        private bool isScanning;
        private ActiveScanState activeScanState;
        /// <summary>
        /// Shared by all instances: null until the first InitializeAsync, then the cached
        /// availability answer.
        /// </summary>
        private static bool? _isBluetoothLESupportedOnThisDevice;

        public bool IsScanning
        {
            get => isScanning;
            private set => isScanning = value;
        }

        /// <summary>
        /// False while nothing is cached, so InitializeAsync has to run first for this to mean
        /// anything.
        /// </summary>
        internal static bool IsBluetoothLESupportedOnThisDevice => _isBluetoothLESupportedOnThisDevice == true;

        public BluetoothLEScanManager(IMessageLogService messageLogService)
        {
            this.messageLogService = messageLogService;
        }

        /// <summary>
        /// The ??= skips the library call once a value is cached, so only the first answer is kept
        /// and later calls return at once.
        /// </summary>
        public async Task InitializeAsync() => _isBluetoothLESupportedOnThisDevice ??= await InTheHand.Bluetooth.Bluetooth.GetAvailabilityAsync().ConfigureAwait(false);

        public async Task<bool> IsBluetoothLESupportedAsync()
        {
            await InitializeAsync().ConfigureAwait(false);
            return IsBluetoothLESupportedOnThisDevice;
        }

        /// <summary>
        /// Asks the library again on every call, unlike the cached support check.
        /// </summary>
        public Task<bool> IsBluetoothEnabledAsync() => InTheHand.Bluetooth.Bluetooth.GetAvailabilityAsync();

        /// <summary>
        /// Listens to advertisements until the timeout, the cancellation or, when asked, the first
        /// supported adapter; each device is reported once.
        /// </summary>
        public async Task<BluetoothLEScanResults> ScanForDevicesAsync(BluetoothLEScanOptions options, CancellationToken cancellationToken)
        {
            // One scan per instance at a time; the finally block clears the flag however the scan
            // ends.
            if (IsScanning)
                throw new InvalidOperationException("A Bluetooth LE scan is already running.");
            IsScanning = true;
            // The local copy keeps this scan's state reachable after the finally block clears the
            // field.
            var state = activeScanState = new ActiveScanState { ScanOptions = options, ScanCompleteTaskCompletionSource = new TaskCompletionSource() };
            // The library event is static, so the handler is attached before the scan starts and
            // detached in the finally block, which is what stops this instance from receiving
            // events.
            InTheHand.Bluetooth.Bluetooth.AdvertisementReceived += OnAdvertisementReceived;
            try
            {
                // KeepRepeatedDevices false asks the library not to repeat a device, and the
                // handler also drops repeats itself.
                var scan = await InTheHand.Bluetooth.Bluetooth.RequestLEScanAsync(new InTheHand.Bluetooth.BluetoothLEScanOptions { KeepRepeatedDevices = false }).ConfigureAwait(false);
                messageLogService?.WriteMessage($"Bluetooth LE scan active: {scan.Active}");
                // When the scan does not start, the wait is skipped and the result holds only what
                // arrived in the meantime.
                if (scan.Active)
                {
                    try
                    {
                        // Ends at the first of these: the handler's signal, Dispose, the timeout
                        // or cancellation. Timeout and cancellation are swallowed so the devices
                        // found so far still come back; with the default 10000 ms the wait lasts
                        // at most ten seconds.
                        await state.ScanCompleteTaskCompletionSource.Task.WaitAsync(TimeSpan.FromMilliseconds(options.TimeoutMilliseconds), cancellationToken).ConfigureAwait(false);
                    }
                    catch (Exception ex) when (ex is TimeoutException || ex is OperationCanceledException)
                    {
                    }
                    finally
                    {
                        scan.Stop();
                    }
                }
                // Locked because the handler may still add devices from another thread until it is
                // detached; ToList hands the caller a copy.
                lock (state.DiscoveredDevices)
                    return new BluetoothLEScanResults(state.DiscoveredDevices.ToList());
            }
            finally
            {
                InTheHand.Bluetooth.Bluetooth.AdvertisementReceived -= OnAdvertisementReceived;
                activeScanState = null;
                IsScanning = false;
            }
        }

        private void OnAdvertisementReceived(object sender, BluetoothAdvertisingEvent e)
        {
            var state = activeScanState;
            // Events that arrive after the scan ends, or from other devices when an identifier is
            // set, are ignored.
            if (state == null || (state.ScanOptions.HasDeviceIdentifier && e.Device.Id != state.ScanOptions.DeviceIdentifier))
                return;
            var device = new DiscoveredBleDevice(e.Device, e.Name, e.Rssi, e.Uuids);
            // The check and the add run under one lock, so two advertisements for the same
            // identifier add the device once, and a repeat returns before the callback.
            lock (state.DiscoveredDevices)
                if (state.DiscoveredDevices.Any(known => known.Identifier == device.Identifier) || !state.DiscoveredDevices.Add(device))
                    return;
            // Called outside the lock so a slow callback does not hold up other advertisements.
            state.ScanOptions.OnDeviceDiscovered?.Invoke(device);
            // A supported device ends the wait when the caller asked to stop at one or named an
            // identifier; TrySetResult makes a second signal harmless.
            if (device.IsSupportedDevice && (state.ScanOptions.StopWhenSupportedDeviceFound || state.ScanOptions.HasDeviceIdentifier))
                state.ScanCompleteTaskCompletionSource.TrySetResult();
        }

        /// <summary>
        /// Ends a running wait early; the scan then stops and returns what it found.
        /// </summary>
        public void Dispose() => activeScanState?.ScanCompleteTaskCompletionSource.TrySetResult();

        /// <summary>
        /// State of the scan currently in progress.
        /// </summary>
        private class ActiveScanState
        {
            private readonly HashSet<DiscoveredBleDevice> discoveredDevices = [];
            private readonly BluetoothLEScanOptions scanOptions;
            private readonly TaskCompletionSource scanCompleteTaskCompletionSource;

            internal HashSet<DiscoveredBleDevice> DiscoveredDevices => discoveredDevices;

            internal required BluetoothLEScanOptions ScanOptions
            {
                get => scanOptions;
                init => scanOptions = value;
            }

            internal TaskCompletionSource ScanCompleteTaskCompletionSource
            {
                get => scanCompleteTaskCompletionSource;
                init => scanCompleteTaskCompletionSource = value;
            }
        }
    }

    public class BluetoothLEScanOptions
    {
        private bool stopWhenSupportedDeviceFound = false;
        private int timeoutMilliseconds;
        private Action<IDiscoveredBleDevice> onDeviceDiscovered = null;
        private string deviceIdentifier = null;

        /// <summary>
        /// A new instance on each call, with a 10000 ms timeout and no early stop.
        /// </summary>
        internal static BluetoothLEScanOptions Default => new() { TimeoutMilliseconds = 10000 };

        public bool StopWhenSupportedDeviceFound { get => stopWhenSupportedDeviceFound; set => stopWhenSupportedDeviceFound = value; }

        public int TimeoutMilliseconds { get => timeoutMilliseconds; set => timeoutMilliseconds = value; }

        public Action<IDiscoveredBleDevice> OnDeviceDiscovered { get => onDeviceDiscovered; set => onDeviceDiscovered = value; }

        internal string DeviceIdentifier
        {
            get => deviceIdentifier;
            set
            {
                deviceIdentifier = value;
            }
        }

        /// <summary>
        /// A blank or whitespace identifier counts as none, so the scan then accepts every device.
        /// </summary>
        internal bool HasDeviceIdentifier => !string.IsNullOrWhiteSpace(DeviceIdentifier);
    }

    public class BluetoothLEScanResults
    {
        private readonly List<DiscoveredBleDevice> discoveredDevices = [];
        private readonly bool wasSupportedDeviceFound = false;

        internal BluetoothLEScanResults(List<DiscoveredBleDevice> discoveredDevices)
        {
            this.discoveredDevices = discoveredDevices;
            // Computed once, from the list as it was handed in.
            wasSupportedDeviceFound = discoveredDevices.Any(device => device.IsSupportedDevice);
        }

        internal List<DiscoveredBleDevice> DiscoveredDevices => discoveredDevices;

        public bool WasSupportedDeviceFound => wasSupportedDeviceFound;
    }
}
