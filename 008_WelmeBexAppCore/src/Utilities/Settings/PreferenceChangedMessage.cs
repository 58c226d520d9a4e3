namespace WelmeBex.Utilities.Settings;

/// <summary>
/// Sent when a preference is set; PreferenceKey is the preference's name.
/// </summary>
public class PreferenceChangedMessage(string preferenceKey)
{
    public string PreferenceKey { get; } = preferenceKey;
}
