/*
 * Wraps a CSV log entry as a list row whose Name and Details are fixed at construction. It reads
 * the log's PIDs and converts the log to a data log through DataLogger.
 */
using System.Globalization;
using WelmeBex.Resources.Resx;
using WelmeBex.Utilities.Logging.Csv;
using WelmeBex.Utilities.Logging.Data;

namespace WelmeBex.Mvvm.ViewModels.Logs;

public class LogFileRow : ILogFileRow
{
    #region Constructors - Internal

    internal LogFileRow(CSVLogDisplayItem csvLogDisplayItem)
    {
        CsvLogDisplayItem = csvLogDisplayItem;
        Name = csvLogDisplayItem.FileName;

        // Keeps logger items whose FriendlyName matches the VIN resource ordinally; only the first
        // one is shown.
        var csvFileLoggerItems = CsvLogDisplayItem.GetCsvFileLoggerItems().
            Where(v => string.CompareOrdinal(LogFileDisplayNameStringResources.VIN, v.FriendlyName) == 0).ToList();

        var newLine = Environment.NewLine;
        var vinString = string.Empty;
        if (csvFileLoggerItems.Count > 0)
        {
            // Without a VIN the line is omitted entirely, including its surrounding line breaks.
            vinString = $"{newLine}{LogFileDisplayNameStringResources.VIN}{csvFileLoggerItems.First().DisplayText}{newLine}";
        }

        // Folder name, optional VIN line, then calculated and PID counts each on their own line,
        // followed by two line breaks.
        Details = $"{csvLogDisplayItem.FolderName}{vinString}{newLine}{DepreciatedDisplayNamesStringResources.Calculated_Measurements}{csvLogDisplayItem.NumberOfCalculatedItems}{newLine}{DepreciatedDisplayNamesStringResources.PID_Measurements}{csvLogDisplayItem.NumberOfPIDItems}{newLine}{newLine}";
    }

    #endregion

    #region Properties - Internal

    internal CSVLogDisplayItem CsvLogDisplayItem { get; }

    #endregion

    #region Properties - Public

    public string Name { get; }
    public string Details { get; }
    public string FileName => CsvLogDisplayItem.FilePath;
    /// <summary>
    /// These rows always represent finished logs.
    /// </summary>
    public bool IsInProgress => false;

    #endregion

    #region Methods - Internal

    /// <summary>
    /// The PIDs the log holds.
    /// </summary>
    internal Task<PidMetadataCollection> GetPidsFromFileAsync(CancellationToken cancellationToken) => DataLogger.ReadCsvLogPidsAsync(FileName, cancellationToken);

    /// <summary>
    /// Converts the log's values of the PIDs to a data log beside it, begun when the log began; the
    /// data log's name.
    /// </summary>
    internal async Task<string> CreateDataLogFileAsync(IPidMetadata[] pids, DataLogFileConverterOptions options, CancellationToken cancellationToken)
    {
        // The start time is parsed with the invariant culture, preserving its kind; unparsable
        // text falls back to the file's local creation time.
        var start = DateTime.TryParse(CsvLogDisplayItem.StartTime, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var startTime) ? startTime : File.GetCreationTime(FileName);
        // Returns only the created file's name without folder or extension.
        return Path.GetFileNameWithoutExtension(await DataLogger.CreateFromCsvLogAsync(FileName, start, pids, options, cancellationToken));
    }

    #endregion
}
