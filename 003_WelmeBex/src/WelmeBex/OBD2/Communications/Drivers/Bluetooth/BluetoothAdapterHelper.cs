using Android.Bluetooth;

namespace WelmeBex.OBD2.Communications.Drivers.Bluetooth;

public static class BluetoothAdapterHelper
{
    /// <summary>
    /// Remembers that the lookup was attempted, so a device without an adapter is not queried on
    /// every access.
    /// </summary>
    private static bool _attemptedGettingAdapter;
    private static BluetoothAdapter _bluetoothAdapter;

    public static BluetoothAdapter BluetoothAdapter
    {
        get;
    }

    public static bool IsBluetoothSupported
    {
        get;
    }
}
