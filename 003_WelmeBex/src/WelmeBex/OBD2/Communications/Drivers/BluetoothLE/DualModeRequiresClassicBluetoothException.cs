using Android.Bluetooth;
using WelmeBex.OBD2.Exceptions;
using WelmeBex.OBD2.Properties;

namespace WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

/// <summary>
/// Thrown when a dual-mode adapter must be reached over classic Bluetooth instead of BLE; the
/// device is kept so the caller can retry.
/// </summary>
public class DualModeRequiresClassicBluetoothException : ConnectionFailureException
{
    private static readonly string ErrorResolution;
    private readonly BluetoothDevice bluetoothDevice;

    public BluetoothDevice BluetoothDevice
    {
        get;
    }
}
