using System.Globalization;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities.Logging.Csv;

namespace WelmeBex.Utilities.Logging;

/// <summary>
/// CSV logging: while it runs, the PID monitor reads the logged PIDs, and a line of their values is
/// written at most once per sample time to a file in the vehicle's folder of the log directory.
/// </summary>
public partial class LoggingManager : IReadPIDs
{
    /// <summary>
    /// How starting a log ended.
    /// </summary>
    public enum StartLoggingResult
    {
        Started,
        CanceledInPidsDialog,
        CantCreateLogFile,
    }

    private readonly ILoggingManagerSettingsProvider settings;
    private readonly IPIDMonitor pidMonitor;
    private readonly IUnitSystemProvider unitSystemProvider;
    private readonly object writerLock = new();
    private StreamWriter writer;
    private PID[] loggedPIDs = [];
    private DateTime startTime;
    private DateTime lastLineTime;
    private List<CSVLogDisplayItem> csvLogFiles = [];

    public LoggingManager(ILoggingManagerSettingsProvider settings, IPIDMonitor pidMonitor, IUnitSystemProvider unitSystemProvider)
    {
        this.unitSystemProvider = unitSystemProvider;
        this.settings = settings;
        this.pidMonitor = pidMonitor;
    }

    public bool IsLoggingCsv => writer != null;

    /// <summary>
    /// Logging is enabled in the settings.
    /// </summary>
    public bool IsActive => settings.IsEnabled;

    /// <summary>
    /// What starts a log: the play button, or connecting to the adapter.
    /// </summary>
    public LoggingTrigger Trigger => settings.Trigger;

    public bool CanStartLogging => IsActive && !IsLoggingCsv;

    public bool CanStopLogging => IsLoggingCsv;

    public event EventHandler IsLoggingCsvChanged;

    /// <summary>
    /// The path of the file being written, or null.
    /// </summary>
    public string CurrentCsvFileName { get; private set; }

    /// <summary>
    /// The CSV logs found by the last refresh.
    /// </summary>
    public IReadOnlyList<CSVLogDisplayItem> CsvLogFiles => csvLogFiles;

    public PID[] RequiredPIDs => loggedPIDs;

    public event EventHandler RequiredPIDsChanged;

    /// <summary>
    /// Opens a new file in the vehicle's folder, writes the header and has the PID monitor read the
    /// PIDs.
    /// </summary>
    public async Task<StartLoggingResult> StartLoggingCsvAsync(VehicleLog vehicleLog, IEnumerable<PID> pids)
    {
        if (IsLoggingCsv || !settings.IsEnabled)
            return StartLoggingResult.CantCreateLogFile;

        try
        {
            var folder = Path.Combine(settings.LogfileDirectory, vehicleLog.FolderName);
            Directory.CreateDirectory(folder);
            startTime = DateTime.Now;
            CurrentCsvFileName = Path.Combine(folder, $"{startTime:yyyy-MM-dd_HH-mm-ss}.csv");
            writer = new StreamWriter(CurrentCsvFileName, false);
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
        {
            CurrentCsvFileName = null;
            return StartLoggingResult.CantCreateLogFile;
        }

        loggedPIDs = pids.Distinct().ToArray();
        await writer.WriteLineAsync(CsvLine.Join(loggedPIDs.Select(pid => pid.Converter == null ? pid.Name : $"{pid.Name} ({pid.Converter.UnitNames(unitSystemProvider.UnitSystem)[0]})").Prepend(settings.TimeFormat == Csv.CsvLogFileSettings.TimeFormat.TimeOfDay ? "Time" : "Time (s)")));
        lastLineTime = DateTime.MinValue;

        pidMonitor.PIDFrameCompleted += PidMonitor_PIDFrameCompleted;
        RequiredPIDsChanged?.Invoke(this, EventArgs.Empty);
        await pidMonitor.StartAsync(PollingMode.None, this);
        IsLoggingCsvChanged?.Invoke(this, EventArgs.Empty);
        return StartLoggingResult.Started;
    }

    /// <summary>
    /// Logs the PIDs chosen in the PID monitor's options for the settings' vehicle.
    /// </summary>
    public async Task<StartLoggingResult> StartLoggingAsync(bool showPidsToLogDialog = false, bool showConnectingConfiguringScanToolDialog = false, bool throwOnError = false)
    {
        var result = settings.Vehicle == null ? StartLoggingResult.CantCreateLogFile : await StartLoggingCsvAsync(new VehicleLog(settings.Vehicle), pidMonitor.Options.SelectedPids);
        if (throwOnError && result == StartLoggingResult.CantCreateLogFile)
            throw new IOException($"Can not create a csv log file in {settings.LogfileDirectory}.");
        return result;
    }

    public Task StopLoggingAsync() => StopLoggingCsvAsync(null);

    /// <summary>
    /// Closes the file; the PID monitor no longer reads the logged PIDs for it.
    /// </summary>
    public async Task StopLoggingCsvAsync(VehicleLog vehicleLog)
    {
        if (!IsLoggingCsv)
            return;

        pidMonitor.PIDFrameCompleted -= PidMonitor_PIDFrameCompleted;

        // The file is closed to a frame still being written before its PIDs are cleared, so that
        // frame's line is written whole or not at all.
        StreamWriter closing;
        lock (writerLock)
        {
            closing = writer;
            writer = null;
        }
        loggedPIDs = [];
        RequiredPIDsChanged?.Invoke(this, EventArgs.Empty);
        await closing.DisposeAsync();
        CurrentCsvFileName = null;
        IsLoggingCsvChanged?.Invoke(this, EventArgs.Empty);
    }

    private void PidMonitor_PIDFrameCompleted(object sender, PIDFrameCompletedEventArgs e)
    {
        if (e.Time - lastLineTime < TimeSpan.FromMilliseconds(settings.SampleTime))
            return;

        lastLineTime = e.Time;
        var values = loggedPIDs.Select(pid => e.Responses.FirstOrDefault(response => response.PID == pid) switch
        {
            PIDResponse response => CsvLine.Format(Math.Round(response.Value, Math.Max((int)settings.NumberOfDecimals, pid is GpsPID ? pid.NumberOfDecimalPlaces : 0))),
            GenericPIDResponse response => response.ValueDescription ?? string.Empty,
            null => string.Empty,
        });

        lock (writerLock)
        {
            string time = settings.TimeFormat == Csv.CsvLogFileSettings.TimeFormat.TimeOfDay
                ? e.Time.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) : (e.Time - startTime).TotalSeconds.ToString("F3", CultureInfo.InvariantCulture);
            writer?.WriteLine(CsvLine.Join(values.Prepend(time)));
            writer?.Flush();
        }
    }

    /// <summary>
    /// Writes what the log holds to its file, as the app goes to the background.
    /// </summary>
    public void Save(bool flush)
    {
        lock (writerLock)
        {
            if (flush)
                writer?.Flush();
        }
    }

    /// <summary>
    /// Finds the CSV logs of every vehicle's folder in the log directory, newest first.
    /// </summary>
    public async Task RefreshCsvLogFilesAsync()
    {
        var files = settings.IsLogfileDirectoryAvailable
            ? Directory.GetFiles(settings.LogfileDirectory, "*.csv", SearchOption.AllDirectories).OrderByDescending(File.GetLastWriteTime)
            : Enumerable.Empty<string>();

        var found = new List<CSVLogDisplayItem>();
        foreach (var file in files.Where(file => file != CurrentCsvFileName))
            found.Add(await CreateAsync(file).ConfigureAwait(false));
        csvLogFiles = found;
    }

    /// <summary>
    /// Reads the log; null when its file is gone.
    /// </summary>
    public static Task<CSVLogDisplayItem> CreateAsync(string filePath) => File.Exists(filePath) ? CSVLogDisplayItem.ReadAsync(filePath) : Task.FromResult<CSVLogDisplayItem>(null);

    public Task DeleteLogFileAsync(string filePath)
    {
        File.Delete(filePath);
        csvLogFiles = csvLogFiles.Where(file => file.FilePath != filePath).ToList();
        return Task.CompletedTask;
    }

    /// <summary>
    /// Deletes all the log files: the CSV logs (but the one being written) and the data logs.
    /// </summary>
    public async Task DeleteAllLogFilesAsync()
    {
        await RefreshCsvLogFilesAsync();
        foreach (var file in csvLogFiles.Select(file => file.FilePath).Concat(DataLogFiles))
            File.Delete(file);
        csvLogFiles = [];
    }
}
