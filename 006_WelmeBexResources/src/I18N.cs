namespace WelmeBex.Resources;

/// <summary>
/// Keys of texts that Localization.Translation looks up; a key that names no text is shown as it stands.
/// </summary>
public static class I18N
{
    public const string Connecting = "Connecting to the Adapter";
    public const string ConnectingToAVehicle = "Connecting to a Vehicle";
    public const string PidConfiguration = "PID Configuration";
    public const string Dashboard = "Dashboards";
    public const string Datalogging = "Data Logging";
    public const string TripManagement = "Trips";
}
