using Microsoft.Maui.ApplicationModel;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// Opens the platform's settings page of the app.
/// </summary>
public class AppPlatformSettingsService : IAppPlatformSettingsService
{
    public void ShowSettingsUI() => AppInfo.Current.ShowSettingsUI();
}
