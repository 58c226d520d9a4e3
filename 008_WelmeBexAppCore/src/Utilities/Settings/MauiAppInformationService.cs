using Microsoft.Maui.ApplicationModel;
using WelmeBex.Utilities.Services;

namespace WelmeBex.Utilities.Settings;

/// <summary>
/// What the app tells about itself, from the platform's app information.
/// </summary>
public abstract class MauiAppInformationService : IAppInformationService
{
    public string AppName => AppInfo.Current.Name;

    public string Version => AppInfo.Current.VersionString;

    public string PackageName => AppInfo.Current.PackageName;

    public abstract string PlatformName { get; }
}
