namespace WelmeBex.Utilities.Settings;

/// <summary>
/// The app's settings on what the device offers it.
/// </summary>
public class ApplicationSettings
{
    /// <summary>
    /// Raised when a resource that the app reads (a sensor, the location) comes or goes.
    /// </summary>
    public event EventHandler ResourceAvailabilityChanged;

    /// <summary>
    /// The last online licence check; none has been made.
    /// </summary>
    public static WelmeBex.AppCore.Services.OnlineLicenseCheck? OnlineLicenseCheck { get; set; }

    /// <summary>
    /// Whether the IxtaVel WiFi adapters' settings have been moved to their X and G types.
    /// </summary>
    public static bool IxtaVelAdaptersHaveBeenMigratedToXAndG { get; set; }

    /// <summary>
    /// The adapter types each licence type offers.
    /// </summary>
    public static class FeaturesAvailable
    {
        public static bool UsbType(WelmeBex.AppCore.Services.LicenseType licenseType) => licenseType == WelmeBex.AppCore.Services.LicenseType.Pro;

        public static bool WifiType(WelmeBex.AppCore.Services.LicenseType licenseType) => licenseType == WelmeBex.AppCore.Services.LicenseType.Pro;
    }

    /// <summary>
    /// The settings are read from the preferences store each time, so there is nothing to load.
    /// </summary>
    public void Initialize()
    {
    }
}
