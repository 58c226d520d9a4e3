/*
 * Opens and runs a Bluetooth LE link to an OBD adapter for the communication layer, and leaves the
 * platform steps to subclasses: creating the scan manager, authorization, finding a connected
 * device and creating one from a scan result. InitializeCommunicator stores the settings and has
 * to run before OpenCommunicationsCoreAsync. That method checks that Bluetooth LE is supported and
 * switched on, finds or scans for a device, connects, discovers its services and wraps the device
 * in one BluetoothLEStream that serves as both input and output. SetTimeouts pushes its values
 * into both the device and the stream. CloseCommunications releases the stream, the device and the
 * scan manager in that order and nulls each of them, so a later open starts fresh.
 */
using System.Diagnostics.CodeAnalysis;
using WelmeBex.OBD2.Logging;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE
{
    /// <summary>
    /// Base driver for communicating with Bluetooth Low Energy (LE) OBD adapters.
    /// Modes: <see cref="BluetoothLEConnectionMode"/>
    /// </summary>
    internal abstract class BaseBluetoothLeDriver : CommunicationDriver
    {
        private BluetoothLeSettings bluetoothSettings;
        private string deviceName;
        private IBluetoothLEDevice bluetoothLEDevice;
        private IBluetoothLEScanManager bluetoothScanManager;
        private BluetoothLEStream bluetoothStream;
        /// <summary>
        /// The device gets this value before connecting, and SetTimeouts updates it with the larger
        /// of its read and write values, so 5000 ms applies until SetTimeouts runs.
        /// </summary>
        private int timeoutMilliseconds = 5000;

        protected BaseBluetoothLeDriver(MessageLog messageLog) : base(messageLog)
        {
        }

        #region Abstract connection manager methods
        
        protected abstract IBluetoothLEScanManager CreateBluetoothLEScanManager();

        protected abstract Task EnsureBluetoothAuthorizedAsync(IBluetoothLEScanManager scanManager);

        protected abstract string ConnectFailureResolution { get; }

        protected abstract IBluetoothLEDevice FindConnectedBleDeviceByIdentifier(string macAddress, IBluetoothLEScanManager scanManager);

        protected abstract IBluetoothLEDevice CreateBluetoothLEDevice(DiscoveredBleDevice discoveredDevice, IBluetoothLEScanManager scanManager);
        #endregion Abstract connection manager methods

        #region CommunicationDriver overrides

        /// <summary>
        /// Indicates whether the driver is currently open.
        /// </summary>
        internal override bool IsOpen => IsBluetoothLeDeviceConnected;

        /// <summary>
        /// Gives -1 when timeouts are off and the device's value otherwise; before any device
        /// exists it gives 0.
        /// </summary>
        internal override int ReadTimeout => TimeoutsDisabled ? -1 : (bluetoothLEDevice?.TimeoutMilliseconds ?? 0);

        internal override int WriteTimeout => TimeoutsDisabled ? -1 : (bluetoothLEDevice?.TimeoutMilliseconds ?? 0);

        internal override void InitializeCommunicator(ConnectionSettings settings)
        {
            // The cast throws InvalidCastException when another settings type is passed; the
            // settings are read when the link opens.
            bluetoothSettings = (BluetoothLeSettings)settings;
        }

        /// <summary>
        /// Checks that Bluetooth LE is there and on, finds the adapter (already connected, by
        /// its identifier, or the first supported one a scan finds), connects and discovers its
        /// services.
        /// </summary>
        protected override async Task OpenCommunicationsCoreAsync(CancellationToken cancellationToken)
        {
            // A new scan manager is made on each open, and CloseCommunications disposes it.
            bluetoothScanManager = CreateBluetoothLEScanManager();
            await bluetoothScanManager.InitializeAsync().ConfigureAwait(false);
            if (!await bluetoothScanManager.IsBluetoothLESupportedAsync().ConfigureAwait(false))
                throw new ConnectionFailureException(InterfaceCommunicationType.BluetoothLE, ConnectionFailureReason.BluetoothLENotSupportedByThisDevice, ConnectFailureResolution);
            if (!await bluetoothScanManager.IsBluetoothEnabledAsync().ConfigureAwait(false))
                throw new ConnectionFailureException(InterfaceCommunicationType.BluetoothLE, ConnectionFailureReason.BluetoothNotEnabled, ConnectFailureResolution);
            await EnsureBluetoothAuthorizedAsync(bluetoothScanManager).ConfigureAwait(false);

            // With an identifier, the subclass first gets the chance to return a device that is
            // already connected, and the scan below is skipped.
            bluetoothLEDevice = bluetoothSettings.HasIdentifier ? FindConnectedBleDeviceByIdentifier(bluetoothSettings.Identifier, bluetoothScanManager) : null;
            if (bluetoothLEDevice == null)
            {
                // Default returns a fresh options object on each call, so the changes here touch
                // no other scan; the scan manager stops at the first supported device and, when an
                // identifier is set, ignores every other device.
                var options = BluetoothLEScanOptions.Default;
                options.StopWhenSupportedDeviceFound = true;
                options.DeviceIdentifier = bluetoothSettings.Identifier;
                var results = await bluetoothScanManager.ScanForDevicesAsync(options, cancellationToken).ConfigureAwait(false);
                // Only supported devices qualify, so an empty scan result or one with only
                // unsupported devices ends the open with the no-compatible-device reason.
                var found = results.DiscoveredDevices.FirstOrDefault(device => device.IsSupportedDevice);
                if (found == null)
                    throw new ConnectionFailureException(InterfaceCommunicationType.BluetoothLE, ConnectionFailureReason.BluetoothLENoCompatibleDevicesFound, ConnectFailureResolution);
                bluetoothLEDevice = CreateBluetoothLEDevice(found, bluetoothScanManager);
            }
            // The setter trims the name, which the log line below then shows.
            DeviceName = bluetoothLEDevice.DeviceName;
            messageLog?.WriteLine($"Connecting to {deviceName} ({bluetoothLEDevice.Identifier})");
            // The timeout is set before connecting so the connect and all later device operations
            // use it.
            bluetoothLEDevice.TimeoutMilliseconds = timeoutMilliseconds;

            try
            {
                // Only a TimeoutException becomes a connection failure here; cancellation and
                // other errors pass up unchanged.
                await bluetoothLEDevice.ConnectAsync(timeoutMilliseconds, cancellationToken).ConfigureAwait(false);
            }
            catch (TimeoutException ex)
            {
                throw new ConnectionFailureException(InterfaceCommunicationType.BluetoothLE, ConnectionFailureReason.BluetoothLETimeoutConnectingToDevice, ConnectFailureResolution, ex);
            }
            // A device whose services do not match is refused even though it connected.
            if (!await bluetoothLEDevice.DiscoverServicesAsync().ConfigureAwait(false))
                throw new ConnectionFailureException(InterfaceCommunicationType.BluetoothLE, ConnectionFailureReason.BluetoothLEDiscoverServicesDoNotMatchForDevice, ConnectFailureResolution);
            // The properties are read after the device has its timeout, so the stream gets the
            // same value, or -1 when timeouts are off.
            bluetoothStream = new BluetoothLEStream(bluetoothLEDevice) { ReadTimeout = ReadTimeout, WriteTimeout = WriteTimeout };
        }

        internal override System.IO.Stream GetBaseInputStream() => bluetoothStream;

        internal override System.IO.Stream GetBaseOutputStream() => bluetoothStream;

        internal override void ClearInputBuffer() => bluetoothStream?.ClearInputBuffer();

        /// <summary>
        /// Only a BufferBackedStream can report waiting data; any other stream counts as having
        /// none.
        /// </summary>
        internal override bool IsDataAvailable(System.IO.Stream stream) => stream is BufferBackedStream bufferBackedStream && bufferBackedStream.IsDataAvailable;

        /// <summary>
        /// A non-positive read timeout turns the timeouts off.
        /// </summary>
        internal override void SetTimeouts(int read, int write)
        {
            // For example, SetTimeouts(0, 3000) turns timeouts off and still stores 3000, so the
            // device gets 3000 while ReadTimeout and WriteTimeout give -1.
            TimeoutsDisabled = read <= 0;
            timeoutMilliseconds = Math.Max(read, write);
            // Before a device exists the value waits in timeoutMilliseconds and is applied on the
            // next open.
            if (bluetoothLEDevice != null)
                bluetoothLEDevice.TimeoutMilliseconds = timeoutMilliseconds;
            // Read back through the properties so the stream sees -1 when timeouts are off.
            if (bluetoothStream != null)
            {
                bluetoothStream.ReadTimeout = ReadTimeout;
                bluetoothStream.WriteTimeout = WriteTimeout;
            }
        }

        internal override void CloseCommunications()
        {
            bluetoothStream?.Dispose();
            bluetoothStream = null;
            bluetoothLEDevice?.Dispose();
            bluetoothLEDevice = null;
            bluetoothScanManager?.Dispose();
            bluetoothScanManager = null;
        }

        public override void Dispose() => CloseCommunications();
        #endregion CommunicationDriver overrides

        private bool TimeoutsDisabled { get; set; }

        /// <summary>
        /// A null device counts as not connected.
        /// </summary>
        private bool IsBluetoothLeDeviceConnected => bluetoothLEDevice is {IsConnected: true};

        /// <inheritdoc cref="IBluetoothLEDevice.DisplayName"/>
        private string DeviceName
        {
            set => this.deviceName = value?.Trim();
        }
    }
}
