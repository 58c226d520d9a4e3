namespace WelmeBex.Utilities.Services;

/// <summary>
/// What the running application tells about itself.
/// </summary>
public interface IAppInformationService
{
    string AppName { get; }

    string Version { get; }
}
