namespace WelmeBex.Utilities.Settings;

/// <summary>
/// The parts of the app's settings that an export writes and an import reads.
/// </summary>
[Flags]
public enum SettingsImportOptions
{
    Preferences = 1,
    Settings = 2,
    CloudSettings = 4,
    ScreenBuilderViews = 8,
    ECFiles = 16,
    Parameters = 32,
    UserLoggedParameters = 64
}
