/*
 * Fixed English texts for connecting to the adapter and the vehicle. They cover the names of the
 * two connections, button captions for each stage, a progress message, and error or
 * partial-success texts that tell the user what to do. Each member is a static read-only property
 * that returns a string literal, so each call gives the same text, and none takes arguments or
 * formats anything.
 */
namespace WelmeBex.Resources;

/// <summary>
/// The setup assistant's texts.
/// </summary>
public static class SetupAssistantMessages
{
    /// <summary>
    /// There is one name for each link, so a caption or status can say which of the two, adapter or
    /// vehicle, it is about.
    /// </summary>
    public static string AdapterConnectionName => "Adapter";

    public static string VehicleConnectionName => "Vehicle";

    public static string ConnectionConnectButtonText => "Connect";

    public static string ConnectionSuccessButtonText => "Connected";

    public static string ConnectionCloseButtonText => "Close";

    public static string ConnectionScanningInProgressMessage => "Connecting to the adapter and the vehicle...";

    public static string ConnectionConnectErrorTitle => "No Network";

    public static string ConnectionConnectErrorMessage => "This device is on no network: connect it to the adapter's Wi-Fi network or a network, then try again.";

    public static string ConnectionNoWiFi => "Wi-Fi is not available.";

    public static string ConnectionNoLink => "This device is not linked to the adapter's Wi-Fi network.";

    public static string ConnectionNoPort => "The adapter did not open its port.";

    public static string ConnectionVehicleScanSemiSuccessMessage => "The adapter answered, the vehicle did not: turn the ignition on to read it.";

    public static string ConnectionConnectedNoSSID => "The network this device is on does not reach the adapter: join the adapter's Wi-Fi network.";

    public static string ConnectionConnectedSSIDDenied => "The adapter's network was refused: allow the app to reach devices on the local network.";

    public static string UnitsMetricConfirmation => "Show values in metric units?";
}
