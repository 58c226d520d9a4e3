using WelmeBex.Utilities.Logging.Data;

namespace WelmeBex.Utilities.Logging;

/// <summary>
/// The data logs kept beside the CSV logs they were converted from.
/// </summary>
public partial class LoggingManager
{
    /// <summary>
    /// The data logs (.oct) of every vehicle's folder in the log directory, newest first.
    /// </summary>
    public IEnumerable<string> DataLogFiles => settings.IsLogfileDirectoryAvailable
        ? Directory.GetFiles(settings.LogfileDirectory, "*" + DataLogger.FileExtension, SearchOption.AllDirectories).OrderByDescending(File.GetLastWriteTime)
        : [];
}
