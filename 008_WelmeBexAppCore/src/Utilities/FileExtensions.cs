namespace WelmeBex.Utilities;

/// <summary>
/// The extensions of the files the app writes.
/// </summary>
public static class FileExtensions
{
    /// <summary>
    /// Settings exports are zip archives.
    /// </summary>
    public static string GetExtensionForOpenArchive() => ".zip";
}
