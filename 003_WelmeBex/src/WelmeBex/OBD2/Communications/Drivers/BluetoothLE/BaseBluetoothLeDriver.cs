using System.Diagnostics.CodeAnalysis;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE
{
    /// <summary>
    /// Base driver for communicating with Bluetooth Low Energy (LE) OBD adapters.
    /// Modes: <see cref="BluetoothLEConnectionMode"/>
    /// </summary>
    internal abstract class BaseBluetoothLeDriver : CommunicationDriver
    {
        /// <summary>
        /// Kept from Open so reconnects use the same identifier and mode.
        /// </summary>
        private BluetoothLeSettings bluetoothSettings;
        private string deviceName;
        private IBluetoothLEDevice bluetoothLEDevice;
        private IBluetoothLEScanManager bluetoothScanManager;
        private BluetoothLEStream bluetoothStream;

        #region Abstract connection manager methods
        
        protected abstract IBluetoothLEScanManager CreateBluetoothLEScanManager();

        protected abstract Task EnsureBluetoothAuthorizedAsync(IBluetoothLEScanManager scanManager);

        /// <summary>
        /// User-facing text that differs per platform subclass.
        /// </summary>
        protected abstract string ConnectFailureResolution { get; }

        /// <summary>
        /// Looks up a device already connected at the system level, skipping a scan.
        /// </summary>
        protected abstract IBluetoothLEDevice FindConnectedBleDeviceByIdentifier(string macAddress, IBluetoothLEScanManager scanManager);

        protected abstract IBluetoothLEDevice CreateBluetoothLEDevice(DiscoveredBleDevice discoveredDevice, IBluetoothLEScanManager scanManager);
        #endregion Abstract connection manager methods

        #region CommunicationDriver overrides

        /// <summary>
        /// Indicates whether the driver is currently open.
        /// </summary>
        internal override bool IsOpen => IsBluetoothLeDeviceConnected;

        /// <summary>
        /// -1 means no timeout when disabled; 0 when no device exists yet.
        /// </summary>
        internal override int ReadTimeout => TimeoutsDisabled ? -1 : (bluetoothLEDevice?.TimeoutMilliseconds ?? 0);

        internal override int WriteTimeout => TimeoutsDisabled ? -1 : (bluetoothLEDevice?.TimeoutMilliseconds ?? 0);
        #endregion CommunicationDriver overrides

        /// <summary>
        /// False when no device has been created as well as when it has dropped.
        /// </summary>
        private bool IsBluetoothLeDeviceConnected => bluetoothLEDevice is {IsConnected: true};

        /// <inheritdoc cref="IBluetoothLEDevice.DisplayName"/>
        private string DeviceName
        {
            // Trimmed because advertised names can carry padding; null stays null.
            set => this.deviceName = value?.Trim();
        }
    }
}
