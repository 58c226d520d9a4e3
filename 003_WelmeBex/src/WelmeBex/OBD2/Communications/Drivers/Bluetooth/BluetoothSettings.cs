using InTheHand.Net.Bluetooth;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Drivers;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;

namespace WelmeBex.OBD2.Communications.Drivers.Bluetooth;

/// <summary>
/// Connection settings for classic Bluetooth, such as the target address and the connect shortcuts.
/// </summary>
public class BluetoothSettings : ConnectionSettings
{
    private readonly string deviceAddress;
    private bool quickConnect;
    private bool doNotClearInputBuffer;
    private BluetoothRadio defaultAdapter;

    /// <summary>
    /// The adapter's MAC address, for example 00:1D:A5:68:98:8B.
    /// </summary>
    public BluetoothSettings(string deviceAddress)
    {
        this.deviceAddress = deviceAddress;
    }

    public static BluetoothSettings Default => new BluetoothSettings(null);

    public string DeviceAddress => deviceAddress;

    /// <summary>
    /// False when no address was given, in which case the caller must choose or discover a device.
    /// </summary>
    public bool HasDeviceAddress => !string.IsNullOrWhiteSpace(deviceAddress);

    /// <summary>
    /// When set, some connection steps can be skipped to connect faster.
    /// </summary>
    public bool QuickConnect
    {
        get => quickConnect;
        set => quickConnect = value;
    }

    /// <summary>
    /// When set, pending input is kept instead of being discarded before communication starts.
    /// </summary>
    public bool DoNotClearInputBuffer
    {
        get => doNotClearInputBuffer;
        set => doNotClearInputBuffer = value;
    }

    /// <summary>
    /// The machine's Bluetooth radio; null where there is none.
    /// </summary>
    public BluetoothRadio DefaultAdapter
    {
        get => defaultAdapter ??= BluetoothRadio.Default;
        set => defaultAdapter = value;
    }

    internal override string GetConnectionName() => deviceAddress;
}
