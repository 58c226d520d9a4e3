namespace WelmeBex.Resources;

/// <summary>
/// The setup assistant's texts.
/// </summary>
public static class SetupAssistantMessages
{
    public static string AdapterConnectionName => "Adapter";

    public static string VehicleConnectionName => "Vehicle";

    public static string ConnectionConnectButtonText => "Connect";

    public static string ConnectionSuccessButtonText => "Connected";

    public static string ConnectionCloseButtonText => "Close";

    public static string ConnectionScanningInProgressMessage => "Connecting to the adapter and the vehicle...";

    public static string UnitsMetricConfirmation => "Show values in metric units?";
}
