/*
 * Opens the operating system's settings page for the app and states which debug logging features
 * the current platform offers.
 */
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// Opens the platform's settings page of the app.
/// </summary>
public class AppPlatformSettingsService : IAppPlatformSettingsService
{
    public void ShowSettingsUI() => AppInfo.Current.ShowSettingsUI();

    /// <summary>
    /// No debug message groups are offered, so the list is empty.
    /// </summary>
    public IReadOnlyCollection<string> DebugLogMessageGroups => [];

    /// <summary>
    /// Every value of the debug message type enum is offered.
    /// </summary>
    public IReadOnlyCollection<WelmeBex.OBD2.Logging.DebugMessageType> DebugLogTypes => Enum.GetValues<WelmeBex.OBD2.Logging.DebugMessageType>();

    /// <summary>
    /// The debug console is offered only on Windows (WinUI) and Mac Catalyst.
    /// </summary>
    public bool IsDebugConsoleSupported => DeviceInfo.Current.Platform == DevicePlatform.WinUI || DeviceInfo.Current.Platform == DevicePlatform.MacCatalyst;

    public bool IsTextFileLoggingSupported => true;
}
