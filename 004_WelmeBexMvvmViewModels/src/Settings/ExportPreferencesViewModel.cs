namespace WelmeBex.Mvvm.ViewModels.Settings;

public class ExportPreferencesViewModel
{
    /// <summary>
    /// The line that tells where a file went, or came from.
    /// </summary>
    public static string GetUploadLogFor(string fileName, string providerId, bool isDownload) =>
        isDownload ? $"{fileName} was read from {providerId}." : $"{fileName} was saved to {providerId}.";
}
