/*
 * Looks up the machine's Bluetooth radio once, on the first read, and caches the result. If that
 * lookup throws, the cached value is null and no later read tries again. IsBluetoothSupported
 * rests on that one cached answer.
 */
using InTheHand.Net.Bluetooth;

namespace WelmeBex.OBD2.Communications.Drivers.Bluetooth;

public static class BluetoothAdapterHelper
{
    private static bool _attemptedGettingAdapter;
    private static BluetoothRadio _bluetoothAdapter;

    /// <summary>
    /// The machine's radio, or null where there is none or it cannot be reached.
    /// </summary>
    public static BluetoothRadio BluetoothAdapter
    {
        get
        {
            if (!_attemptedGettingAdapter)
            {
                // Set before the lookup, so a throwing lookup is not repeated on the next read.
                _attemptedGettingAdapter = true;
                try
                {
                    _bluetoothAdapter = BluetoothRadio.Default;
                }
                catch (System.Exception)
                {
                    _bluetoothAdapter = null;
                }
            }
            return _bluetoothAdapter;
        }
    }

    public static bool IsBluetoothSupported => BluetoothAdapter != null;
}
