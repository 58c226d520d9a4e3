namespace WelmeBex.Utilities.Services;

/// <summary>
/// The folders the app keeps its files in.
/// </summary>
public interface IDirectoryService
{
    /// <summary>
    /// The app's own data folder; the enhanced diagnostic data lies under it.
    /// </summary>
    string AppDataDirectory { get; }
}
