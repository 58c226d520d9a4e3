/*
 * Describes a device found by a BLE scan, with its signal strength and compatibility.
 */
namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE
{
    public interface IDiscoveredBleDevice
    {
        string Name { get; }
        string Identifier { get; }
        int Rssi { get; }
        bool IsCompatible { get; }
    }
}
