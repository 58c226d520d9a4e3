using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Drivers;
using WelmeBex.OBD2.Communications.Drivers.Bluetooth;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;
using WelmeBex.OBD2.Communications.Drivers.WiFi;
using WelmeBex.OBD2.OBD.CommunicationManagement.FastPolling;

namespace WelmeBex.Utilities.Settings;

/// <summary>
/// The adapter the app connects to.
/// </summary>
public partial class Preferences
{
    /// <summary>
    /// The kind of adapter; until one is chosen, a WiFi adapter with no address, which the setup
    /// assistant is opened for.
    /// </summary>
    public InterfaceCommunicationType InterfaceCommunicationType
    {
        get => (InterfaceCommunicationType)Get(nameof(InterfaceCommunicationType), (int)InterfaceCommunicationType.Wifi);
        set => Set(nameof(InterfaceCommunicationType), (int)value);
    }

    /// <summary>
    /// The WiFi adapter's address and port.
    /// </summary>
    public string WiFiDeviceIp
    {
        get => Get(nameof(WiFiDeviceIp), string.Empty);
        set => Set(nameof(WiFiDeviceIp), value);
    }

    public int WiFiDevicePort
    {
        get => Get(nameof(WiFiDevicePort), new WifiSettings().Port);
        set => Set(nameof(WiFiDevicePort), value);
    }

    /// <summary>
    /// The Bluetooth adapter's address.
    /// </summary>
    public string BluetoothDeviceId
    {
        get => Get(nameof(BluetoothDeviceId), string.Empty);
        set => Set(nameof(BluetoothDeviceId), value);
    }

    /// <summary>
    /// Whether the adapter is polled as fast as it answers; off by default.
    /// </summary>
    public FastPollingMode FastPollingMode
    {
        get => (FastPollingMode)Get(nameof(FastPollingMode), (int)FastPollingMode.Disabled);
        set => Set(nameof(FastPollingMode), (int)value);
    }

    /// <summary>
    /// Check, as the app comes back to the foreground, that the Bluetooth adapter still answers;
    /// off by default.
    /// </summary>
    public bool CheckForBluetoothAdapterIfConnected
    {
        get => Get(nameof(CheckForBluetoothAdapterIfConnected), false);
        set => Set(nameof(CheckForBluetoothAdapterIfConnected), value);
    }

    /// <summary>
    /// The settings to connect to the chosen adapter with; the emulated one needs none.
    /// </summary>
    public ConnectionSettings ConnectionSettings => InterfaceCommunicationType switch
    {
        InterfaceCommunicationType.Wifi => new WifiSettings { Host = WiFiDeviceIp, Port = WiFiDevicePort },
        InterfaceCommunicationType.Bluetooth => new BluetoothSettings(BluetoothDeviceId),
        InterfaceCommunicationType.BluetoothLE => new BluetoothLeSettings(BluetoothLEConnectionMode.Automatic),
        _ => null
    };
}
