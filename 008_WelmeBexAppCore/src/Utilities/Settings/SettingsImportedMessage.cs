using CommunityToolkit.Mvvm.Messaging.Messages;

namespace WelmeBex.Utilities.Settings;

/// <summary>
/// What was imported.
/// </summary>
public enum SettingsImportedType
{
    Settings,
    SettingsBackup
}

/// <summary>
/// Sent when settings have been imported; the value tells what was imported.
/// </summary>
public class SettingsImportedMessage(SettingsImportedType value) : ValueChangedMessage<SettingsImportedType>(value)
{
    /// <summary>
    /// The graph settings imported with them.
    /// </summary>
    public WelmeBex.Graphing.GraphSettings GraphSettings { get; init; } = WelmeBex.Graphing.GraphSettings.Default;
}
