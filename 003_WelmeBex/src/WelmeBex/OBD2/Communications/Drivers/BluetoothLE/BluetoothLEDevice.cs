/*
 * Wraps one Bluetooth LE device and its GATT server for the adapter link. ConnectAsync must
 * succeed first. DiscoverServicesAsync then finds the receive and transmit characteristics and
 * subscribes, and only after that can Write be used and DataAvailable fire. ConnectionState
 * follows each step, and IsConnected also requires the server to report a link. Disconnect
 * unsubscribes and drops the link, and Dispose runs it once.
 */
using InTheHand.Bluetooth;
using WelmeBex.OBD2.Logging;
using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

/// <summary>
/// A Bluetooth LE adapter reached through its GATT server: commands are written to the transmit
/// characteristic, replies arrive as notifications of the receive characteristic.
/// </summary>
[Obfuscation(Exclude = false, ApplyToMembers = true, Feature = "SpecialNamespace=\"n\", SpecialName=\"qn\"")]
internal class BluetoothLEDevice : IBluetoothLEDevice, IDisposable
{
    private bool disposed;
    private GattCharacteristic writeDataCharacteristic;
    private GattCharacteristic notifyDataCharacteristic;
    private readonly MessageLog messageLog;
    private RemoteGattServer gatt;
    /// <summary>
    /// Records which of the four lookups succeeded, and the UUID set once every one did.
    /// </summary>
    private readonly BluetoothLeDiscoveryTracker discoveryTracker = new();
    private BLEConnectionState connectionState;
    private BluetoothDevice bluetoothDevice;

    internal BluetoothLEDevice(BluetoothDevice bluetoothDevice, MessageLog messageLog)
    {
        this.bluetoothDevice = bluetoothDevice;
        this.messageLog = messageLog;
        gatt = bluetoothDevice.Gatt;
    }

    public event EventHandler<ByteArrayEventArgs> DataAvailable;

    public BLEConnectionState ConnectionState
    {
        get => connectionState;
        private set => connectionState = value;
    }

    public bool IsConnected => ConnectionState == BLEConnectionState.Connected && gatt.IsConnected;

    /// <summary>
    /// Bounds each Write, in milliseconds.
    /// </summary>
    public int TimeoutMilliseconds { get; set; } = 5000;

    public string Identifier => bluetoothDevice.Id;

    internal BluetoothDevice BluetoothDevice
    {
        get => bluetoothDevice;
        private set => bluetoothDevice = value;
    }

    public string DeviceName => bluetoothDevice.Name;

    public ServiceAndCharacteristicPairs ServiceAndCharacteristicPairs => discoveryTracker.ServiceAndCharacteristicPairs;

    public async Task ConnectAsync(int maximumConnectionTimeMsec, CancellationToken cancellationToken)
    {
        ConnectionState = BLEConnectionState.Connecting;
        try
        {
            // The wait is bounded by maximumConnectionTimeMsec and by cancellation. A timeout,
            // cancellation or connect error sets the state to Disconnected and is rethrown.
            await gatt.ConnectAsync().WaitAsync(TimeSpan.FromMilliseconds(maximumConnectionTimeMsec), cancellationToken).ConfigureAwait(false);
            ConnectionState = BLEConnectionState.Connected;
        }
        catch
        {
            ConnectionState = BLEConnectionState.Disconnected;
            throw;
        }
    }

    /// <summary>
    /// Looks for the receive and transmit services and characteristics and subscribes to the
    /// receive characteristic's notifications.
    /// </summary>
    public async Task<bool> DiscoverServicesAsync()
    {
        // A fresh set of default UUIDs, stored in the tracker only if discovery finds everything.
        var pairs = new ServiceAndCharacteristicPairs();
        var rxService = await gatt.GetPrimaryServiceAsync(Uuid(pairs.ServiceRxUUID)).ConfigureAwait(false);
        discoveryTracker.DiscoveredRxService = rxService != null;
        // When receive and transmit share one service UUID, the service already found is reused
        // instead of being looked up again.
        var txService = pairs.ServiceTxUUID == pairs.ServiceRxUUID ? rxService : await gatt.GetPrimaryServiceAsync(Uuid(pairs.ServiceTxUUID)).ConfigureAwait(false);
        discoveryTracker.DiscoveredTxService = txService != null;
        // A missing service ends discovery with false, but the tracker still shows which services
        // were found.
        if (rxService == null || txService == null)
            return false;

        notifyDataCharacteristic = await rxService.GetCharacteristicAsync(Uuid(pairs.CharacteristicRxUUID)).ConfigureAwait(false);
        discoveryTracker.DiscoveredRxCharacteristic = notifyDataCharacteristic != null;
        // If the transmit characteristic is absent, the receive characteristic's UUID is tried on
        // the transmit service, so one characteristic can serve both directions.
        writeDataCharacteristic = await txService.GetCharacteristicAsync(Uuid(pairs.CharacteristicTxUUID)).ConfigureAwait(false)
            ?? await txService.GetCharacteristicAsync(Uuid(pairs.CharacteristicRxUUID)).ConfigureAwait(false);
        discoveryTracker.DiscoveredTxCharacteristic = writeDataCharacteristic != null;
        if (!discoveryTracker.DiscoveredAllServicesAndCharacteristics)
            return false;

        // The UUID set is stored first, and the handler is attached before notifications start, so
        // no early notification goes unhandled.
        discoveryTracker.ServiceAndCharacteristicPairs = pairs;
        notifyDataCharacteristic.CharacteristicValueChanged += OnCharacteristicValueChanged;
        await notifyDataCharacteristic.StartNotificationsAsync().ConfigureAwait(false);
        return true;
    }

    /// <summary>
    /// Parses a UUID string; a malformed string throws FormatException.
    /// </summary>
    private static BluetoothUuid Uuid(string uuid) => BluetoothUuid.FromGuid(Guid.Parse(uuid));

    /// <summary>
    /// Passes each notification's bytes on unchanged; with no subscriber, they are dropped.
    /// </summary>
    private void OnCharacteristicValueChanged(object sender, GattCharacteristicValueChangedEventArgs e) => DataAvailable?.Invoke(this, new ByteArrayEventArgs(e.Value));

    /// <summary>
    /// Writes one command, waiting for the write to finish within the timeout.
    /// </summary>
    public void Write(byte[] value)
    {
        messageLog?.WriteLine($"BLE write {value.Length} bytes");
        // The device sends no acknowledgement for this write; Wait only bounds the local call. A
        // faulted write surfaces from Wait as an AggregateException.
        if (!writeDataCharacteristic.WriteValueWithoutResponseAsync(value).Wait(TimeoutMilliseconds))
            throw new TimeoutException("The Bluetooth LE write did not finish.");
    }

    public void Disconnect()
    {
        ConnectionState = BLEConnectionState.Disconnecting;
        if (notifyDataCharacteristic != null)
            notifyDataCharacteristic.CharacteristicValueChanged -= OnCharacteristicValueChanged;
        gatt.Disconnect();
        ConnectionState = BLEConnectionState.Disconnected;
    }

    public void Dispose()
    {
        // Makes Disconnect run at most once through Dispose.
        if (disposed)
            return;
        disposed = true;
        Disconnect();
    }
}
