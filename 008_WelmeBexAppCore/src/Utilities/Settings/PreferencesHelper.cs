using Microsoft.Maui.Storage;

namespace WelmeBex.Utilities.Settings;

/// <summary>
/// The user's settings files, and the tags their values fill in a report.
/// </summary>
public static class PreferencesHelper
{
    /// <summary>
    /// The ids of the report's elements for the readiness status and the office contact.
    /// </summary>
    public const string PreferenceValueStatusReadyId = "StatusReady";
    public const string OfficeContactId = "OfficeContact";

    public static string GetSettingsFilePath(string fileName) =>
        Path.Combine(FileSystem.Current.AppDataDirectory, "Settings", fileName);

    /// <summary>
    /// Fills each {Name} tag in the lines from a "Name=value" line of the values.
    /// </summary>
    public static string[] PopulateTags(IEnumerable<string> values, string[] lines)
    {
        foreach (string[] pair in values.Select(v => v.TrimEnd('\r').Split('=', 2)).Where(p => p.Length == 2))
            lines = [.. lines.Select(line => line.Replace("{" + pair[0].Trim() + "}", pair[1]))];
        return lines;
    }
}
