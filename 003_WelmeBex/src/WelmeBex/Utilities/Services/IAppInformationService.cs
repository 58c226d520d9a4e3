namespace WelmeBex.Utilities.Services;

/// <summary>
/// What the running application tells about itself.
/// </summary>
public interface IAppInformationService
{
    string AppName { get; }

    string Version { get; }

    string PackageName { get; }

    /// <summary>
    /// The platform the app runs on.
    /// </summary>
    string PlatformName { get; }
}
