/*
 * Describes one device seen in a scan: its name, identifier and signal strength. A device counts
 * as compatible only if its advertisement lists the adapters' receive service UUID, and then both
 * the receive and transmit services are set to that UUID. The verdict is fixed at construction, so
 * setting the service UUIDs later does not change IsCompatible or IsSupportedDevice.
 */
using InTheHand.Bluetooth;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

internal class DiscoveredBleDevice : IDiscoveredBleDevice
{
    private readonly int rssi;
    private readonly BluetoothDevice peripheral;
    private BluetoothUuid? serviceRxUuid;
    private BluetoothUuid? serviceTxUuid;
    private readonly bool isSupportedDevice;

    /// <summary>
    /// A device that advertises the adapters' serial service is recognized from the advertisement.
    /// </summary>
    internal DiscoveredBleDevice(BluetoothDevice peripheral, string name, int rssi, IEnumerable<BluetoothUuid> advertisedServices)
    {
        this.peripheral = peripheral;
        this.rssi = rssi;
        // The advertised name wins; the device's own name is used only when it is null.
        Name = name ?? peripheral.Name;
        var serviceUuid = BluetoothUuid.FromGuid(Guid.Parse(new ServiceAndCharacteristicPairs().ServiceRxUUID));
        if (advertisedServices.Contains(serviceUuid))
            serviceRxUuid = serviceTxUuid = serviceUuid;
        isSupportedDevice = AreServiceUUIDsSet;
    }

    public string Name
    {
        get;
    }

    public string Identifier => peripheral.Id;

    public int Rssi => rssi;

    internal BluetoothDevice Peripheral => peripheral;

    internal BluetoothUuid? ServiceRxUUID
    {
        get => serviceRxUuid;
        set => serviceRxUuid = value;
    }

    internal BluetoothUuid? ServiceTxUUID
    {
        get => serviceTxUuid;
        set => serviceTxUuid = value;
    }

    internal bool AreServiceUUIDsKnown => isSupportedDevice;

    private bool AreServiceUUIDsSet => serviceRxUuid != null && serviceTxUuid != null;

    internal bool IsSupportedDevice => isSupportedDevice;

    public bool IsCompatible => isSupportedDevice;
}
