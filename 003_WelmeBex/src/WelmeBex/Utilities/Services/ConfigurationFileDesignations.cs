namespace WelmeBex.Utilities.Services;

/// <summary>
/// The app's configuration files, each kept in the configuration folder under its own name.
/// </summary>
public enum ConfigurationFileDesignations
{
    UnitSystem,
    Graph,
    GraphSettings,
    CarScreens,
    PidValues,
}
