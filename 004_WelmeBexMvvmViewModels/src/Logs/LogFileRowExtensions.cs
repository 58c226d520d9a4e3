using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Logging.Data;

namespace WelmeBex.Mvvm.ViewModels.Logs;

/// <summary>
/// The log manager's logs as rows of the log list.
/// </summary>
public static class LogFileRowExtensions
{
    /// <summary>
    /// The rows of type <typeparamref name="T"/>: of the CSV logs (<see cref="LogFileRow"/>), read
    /// again, or of the data logs (<see cref="DataLogFileRow"/>).
    /// </summary>
    public static async Task<IEnumerable<T>> GetLogFileRowsAsync<T>(this LoggingManager loggingManager) where T : ILogFileRow
    {
        var rows = new List<ILogFileRow>();
        if (typeof(T).IsAssignableFrom(typeof(LogFileRow)))
        {
            await loggingManager.RefreshCsvLogFilesAsync();
            rows.AddRange(loggingManager.CsvLogFiles.Select(csvLogDisplayItem => new LogFileRow(csvLogDisplayItem)));
        }

        if (typeof(T).IsAssignableFrom(typeof(DataLogFileRow)))
        {
            foreach (var filePath in loggingManager.DataLogFiles)
            {
                DataLogger.OpenAndReadFileMetadata(filePath, out var metadata, out _);
                rows.Add(new DataLogFileRow(metadata));
            }
        }

        return rows.OfType<T>();
    }
}
