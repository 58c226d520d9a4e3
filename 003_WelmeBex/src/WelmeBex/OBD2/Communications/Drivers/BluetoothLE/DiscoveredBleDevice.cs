using Android.Bluetooth;
using Android.OS;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

/// <summary>
/// Holds one scan result: the peripheral, its signal strength and the service UUIDs it advertised.
/// </summary>
internal class DiscoveredBleDevice : IDiscoveredBleDevice
{
    /// <summary>
    /// Received signal strength in dBm, which is negative; a value nearer zero means a stronger
    /// signal.
    /// </summary>
    private readonly int rssi;
    private readonly BluetoothDevice peripheral;
    /// <summary>
    /// Receive and transmit service UUIDs are set after discovery and stay null until the device is
    /// recognized.
    /// </summary>
    private ParcelUuid serviceRxUuid;
    private ParcelUuid serviceTxUuid;
    private readonly bool isSupportedDevice;

    public string Name
    {
        get;
    }

    public string Identifier
    {
        get;
    }

    public int Rssi
    {
        get;
    }

    internal BluetoothDevice Peripheral
    {
        get;
    }

    internal ParcelUuid ServiceRxUUID
    {
        get;
        set;
    }

    internal ParcelUuid ServiceTxUUID
    {
        get;
        set;
    }

    /// <summary>
    /// Tells whether the UUIDs are already known before connecting, compared with
    /// AreServiceUUIDsSet, which only checks the fields.
    /// </summary>
    internal bool AreServiceUUIDsKnown
    {
        get;
    }

    private bool AreServiceUUIDsSet
    {
        get;
    }

    internal bool IsSupportedDevice
    {
        get;
    }

    public bool IsCompatible
    {
        get;
    }
}
