/*
 * Holds a Bluetooth device's name and address as two read-only properties.
 */
namespace WelmeBex.OBD2.Communications.Drivers.Bluetooth;

public class BluetoothDeviceNameAndAddress
{
    private readonly string name;
    private readonly string address;

    public string Name
    {
        get;
    }

    public string Address
    {
        get;
    }
}
