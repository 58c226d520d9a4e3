using Android.Bluetooth;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Drivers;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;
using WelmeBex.OBD2.Policies;

namespace WelmeBex.OBD2.Communications.Drivers.Bluetooth;

/// <summary>
/// Connection settings for classic Bluetooth, such as the target address and the connect shortcuts.
/// </summary>
public class BluetoothSettings : ConnectionSettings
{
    private readonly string deviceAddress;
    private bool quickConnect;
    private bool doNotClearInputBuffer;
    private BluetoothAdapter defaultAdapter;

    public static BluetoothSettings Default
    {
        get;
    }

    public string DeviceAddress
    {
        get;
    }

    /// <summary>
    /// False when no address was given, in which case the caller must choose or discover a device.
    /// </summary>
    public bool HasDeviceAddress
    {
        get;
    }

    /// <summary>
    /// When set, some connection steps can be skipped to connect faster.
    /// </summary>
    public bool QuickConnect
    {
        get;
        set;
    }

    /// <summary>
    /// When set, pending input is kept instead of being discarded before communication starts.
    /// </summary>
    public bool DoNotClearInputBuffer
    {
        get;
        set;
    }

    public BluetoothAdapter DefaultAdapter
    {
        get;
        set;
    }
}
