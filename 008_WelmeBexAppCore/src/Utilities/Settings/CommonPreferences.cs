namespace WelmeBex.Utilities.Settings;

/// <summary>
/// The settings shared by every screen of the app, such as its theme.
/// </summary>
public class CommonPreferences(Preferences preferences)
{
    /// <summary>
    /// Follow the system's light or dark theme; on by default.
    /// </summary>
    public bool UseSystemTheme
    {
        get => preferences.Get(nameof(UseSystemTheme), true);
        set => preferences.Set(nameof(UseSystemTheme), value);
    }

    /// <summary>
    /// The light theme when the system theme is not followed, else the dark one.
    /// </summary>
    public bool UseLightTheme
    {
        get => preferences.Get(nameof(UseLightTheme), false);
        set => preferences.Set(nameof(UseLightTheme), value);
    }
}
