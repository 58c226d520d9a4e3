/*
 * Carries the app name, platform, app version and channel that pick which feature versions to ask
 * for; the three app values must be given at initialization.
 */
namespace WelmeBex.WebServices.Downloads;

public class FeatureVersionConfiguration
{
    private readonly string unknownChannel = "Unknown";
    private readonly string appName;
    private readonly string platform;
    private readonly string appVersion;

    public FeatureVersionConfiguration(string? channel = null)
    {
        // A null channel becomes "Public", so HasChannel is false only when "Unknown" is passed
        // explicitly.
        Channel = channel ?? "Public";
    }

    public string Channel { get; }
    public bool HasChannel => Channel != unknownChannel;

    public required string AppName
    {
        get => appName;
        init => appName = value;
    }

    public required string Platform
    {
        get => platform;
        init => platform = value;
    }

    public required string AppVersion
    {
        get => appVersion;
        init => appVersion = value;
    }

    /// <summary>
    /// False when any of the three values is null or empty, for example AppVersion "" with the
    /// other two set.
    /// </summary>
    public bool HasAppInformation =>
        !string.IsNullOrEmpty(appName) && !string.IsNullOrEmpty(platform) && !string.IsNullOrEmpty(appVersion);
}
