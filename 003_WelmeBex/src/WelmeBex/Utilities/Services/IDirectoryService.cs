namespace WelmeBex.Utilities.Services;

/// <summary>
/// The folders that the running application keeps its files in.
/// </summary>
public interface IDirectoryService
{
    string AppDataDirectory { get; }
}
