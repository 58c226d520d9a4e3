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
    /// The settings are read from the preferences store each time, so there is nothing to load.
    /// </summary>
    public void Initialize()
    {
    }
}
