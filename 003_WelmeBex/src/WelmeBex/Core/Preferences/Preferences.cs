namespace WelmeBex.Core.Preferences;

/// <summary>
/// Locates the folder where the library keeps its preference files and databases.
/// </summary>
public static class Preferences
{
    /// <summary>
    /// The user's local application data folder for the app, created when missing.
    /// </summary>
    public static string GetPreferencesFolder()
    {
        string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WelmeBex");
        Directory.CreateDirectory(folder);
        return folder;
    }
}
