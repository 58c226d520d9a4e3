using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Logs;
using WelmeBex.Mvvm.ViewModels.Logs.DataLogging;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Logging.Csv;
using WelmeBex.Utilities.Logging.Playback;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.VehicleManagement;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// CSV logging of the PIDs the monitor reads from the emulated adapter, and the log files found
/// afterwards.
/// </summary>
public class LoggingTests : IDisposable
{
    private readonly string logDirectory = Directory.CreateTempSubdirectory("welmebex-logs-").FullName;

    public void Dispose() => Directory.Delete(logDirectory, true);

    private sealed class Settings(string directory) : ILoggingManagerSettingsProvider, IPIDMonitorInitialization, IUnitSystemProvider
    {
        public bool IsEnabled => true;
        public LoggingTrigger Trigger => LoggingTrigger.PlayButton;
        public LoggingControl Control => LoggingControl.PushLogButtons;
        public int SampleTime => 0;
        public string LogfileDirectory => directory;
        public bool IsLogfileDirectoryAvailable => Directory.Exists(directory);
        public Vehicle Vehicle { get; } = new() { Id = "1", Name = "Test car" };
        public bool IsKeepAliveEnabled => false;
        public int DwellTimeMSec => 50;
        public bool SupportsDataPlayback => false;
        public UnitSystem UnitSystem => UnitSystem.Metric;
    }

    /// <summary>
    /// The log list's commands start and stop CSV logging of the PIDs chosen for the monitor, and
    /// the list then shows the log in the vehicle's folder.
    /// </summary>
    [Fact]
    public async Task CsvLoggingIsStartedAndStoppedAndItsLogListed()
    {
        var settings = new Settings(logDirectory);
        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        var pidMonitor = new PIDMonitor(scanTool, settings, settings);
        pidMonitor.Options.SelectedPids.AddRange([PID.SAE.EngineRPM, PID.SAE.VehicleSpeed]);
        var loggingManager = new LoggingManager(settings, pidMonitor, settings);
        var vehicles = Answers.Of<IVehicleManagementService>();
        Answers.For(vehicles).Results["get_" + nameof(IVehicleManagementService.ActiveVehicle)] = settings.Vehicle;
        var errors = Answers.Of<IErrorService>();
        var playback = new DataLoggingPlaybackViewModel(scanTool, pidMonitor, errors, new InlineMainThread());
        var dialogs = Answers.Of<IDialogService>();
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayTwoButtonAlert)] = true;
        var viewModel = new LogFilesViewModel(playback, scanTool, pidMonitor, vehicles, loggingManager, new DataLoggingManager(),
            dialogs, Answers.Of<INavigationService>(), null!, errors, new InlineMainThread());
        var lines = 0;
        var fourLines = new TaskCompletionSource();
        pidMonitor.PIDFrameCompleted += (_, _) => { if (++lines == 4) fourLines.TrySetResult(); };

        Assert.False(viewModel.StopCsvLoggingCommand.CanExecute(null));
        await viewModel.StartCsvLoggingCommand.ExecuteAsync(null);
        var fileName = loggingManager.CurrentCsvFileName;
        Assert.True(viewModel.StopCsvLoggingCommand.CanExecute(null));
        Assert.False(viewModel.StartCsvLoggingCommand.CanExecute(null));
        await fourLines.Task.WaitAsync(TimeSpan.FromSeconds(20));
        await viewModel.StopCsvLoggingCommand.ExecuteAsync(null);
        await pidMonitor.StopEverything();
        viewModel.SelectedLogFileType = LogFileType.CSV;
        await viewModel.RefreshCommand.ExecuteAsync(null);

        Assert.Empty(Answers.For(errors).Calls);
        Assert.False(loggingManager.IsLoggingCsv);
        Assert.True(viewModel.StartCsvLoggingCommand.CanExecute(null));
        var row = Assert.Single(viewModel.LogFiles);
        Assert.Equal(fileName, row.FileName);
        Assert.Equal(Path.GetFileName(fileName), row.Name);
        Assert.StartsWith("Test car", row.Details);
        Assert.Contains("PID measurements: 2", row.Details);
        var log = Assert.Single(loggingManager.CsvLogFiles);
        Assert.True(log.SamplesCount >= 3);
        // The simulated raw RPM swings between 700 and 3200.
        Assert.InRange(double.Parse(log.GetCsvFileLoggerItems()[0].DisplayText, System.Globalization.CultureInfo.InvariantCulture), 175, 800);

        // Tapping the listed log plays it back, once its playback is confirmed.
        var played = new TaskCompletionSource();
        playback.RecordedPlaybackChanged += (_, e) => { if (e.PlaybackState == PlaybackState.Completed) played.TrySetResult(); };
        await viewModel.PlayCommand.ExecuteAsync(row);
        Assert.Equal(fileName, playback.LoadedLogFile);
        Assert.False(viewModel.CanPlay);
        await played.Task.WaitAsync(TimeSpan.FromSeconds(20));
        Assert.True(playback.CanStart);
        Assert.Empty(Answers.For(errors).Calls);
    }

    /// <summary>
    /// A log started as the app's logging controls start it, of the PIDs chosen for the monitor.
    /// </summary>
    [Fact]
    public async Task LoggedCsvFileIsPlayedBackAtItsPace()
    {
        var settings = new Settings(logDirectory);
        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        var pidMonitor = new PIDMonitor(scanTool, settings, settings);
        pidMonitor.Options.SelectedPids.AddRange([PID.SAE.EngineRPM, PID.SAE.VehicleSpeed]);
        var loggingManager = new LoggingManager(settings, pidMonitor, settings);
        Assert.Equal(LoggingManager.StartLoggingResult.Started, await loggingManager.StartLoggingAsync());
        var fileName = loggingManager.CurrentCsvFileName;
        await Task.Delay(600);
        await loggingManager.StopLoggingAsync();
        await pidMonitor.StopEverything();

        var log = await CSVLog.FromLogFile(fileName, null);
        var playback = new CSVLogPlayback(log) { SpeedRatio = 0.5 };
        var played = new List<int>();
        var states = new List<PlaybackState>();
        var completed = new TaskCompletionSource();
        playback.PlaybackFrameProcessed += (_, e) => played.Add(e.RowNo);
        playback.PlaybackStateChanged += (_, e) => { states.Add(e.PlaybackState); if (e.PlaybackState == PlaybackState.Completed) completed.TrySetResult(); };
        var started = DateTime.Now;
        playback.Play();
        await completed.Task.WaitAsync(TimeSpan.FromSeconds(20));

        Assert.True(log.Count >= 3);
        Assert.Equal(["EngineRPM (rpm)", "VehicleSpeed (km/h)"], log.DataItems.Select(item => item.Name));
        Assert.InRange(log.Max("VehicleSpeed (km/h)"), 0, 120);
        Assert.Equal(Enumerable.Range(0, log.Count), played);
        Assert.Equal([PlaybackState.Playing, PlaybackState.Completed], states);
        // At half speed the playback takes twice the logged time.
        Assert.True(DateTime.Now - started >= TimeSpan.FromSeconds(2 * (log.TimeOf(log.Count - 1) - log.TimeOf(0)) - 0.05));
    }

    /// <summary>
    /// A recorded log's details open from the log list: its start and duration; Open plays it
    /// back in the list's player, Delete deletes its file.
    /// </summary>
    [Fact]
    public async Task LogDetailsOpenFromTheListAndTheLogIsPlayedAndDeleted()
    {
        var settings = new Settings(logDirectory);
        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        var pidMonitor = new PIDMonitor(scanTool, settings, settings);
        pidMonitor.Options.SelectedPids.Add(PID.SAE.EngineRPM);
        var loggingManager = new LoggingManager(settings, pidMonitor, settings);
        await loggingManager.StartLoggingAsync();
        var fileName = loggingManager.CurrentCsvFileName;
        await Task.Delay(1300);
        await loggingManager.StopLoggingAsync();
        await pidMonitor.StopEverything();
        var errors = Answers.Of<IErrorService>();
        var dialogs = Answers.Of<IDialogService>();
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayTwoButtonAlert)] = true;
        var logNavigation = Answers.Of<ILogNavigation>();
        var navigation = Answers.Of<INavigationService>();
        Answers.For(navigation).Results["get_" + nameof(INavigationService.Log)] = logNavigation;
        var playback = new DataLoggingPlaybackViewModel(scanTool, pidMonitor, errors, new InlineMainThread());
        var list = new LogFilesViewModel(playback, scanTool, pidMonitor, Answers.Of<IVehicleManagementService>(), loggingManager,
            new DataLoggingManager(), dialogs, navigation, null!, errors, new InlineMainThread());
        list.SelectedLogFileType = LogFileType.CSV;
        await list.RefreshCommand.ExecuteAsync(null);
        await list.DisplayLogFileDetailsCommand.ExecuteAsync(Assert.Single(list.LogFiles));
        var log = (CSVLogDisplayItem)Assert.Single(Answers.For(logNavigation).Calls).Args[0]!;

        var details = new LogFileDetailsViewModel(settings, loggingManager, dialogs, navigation, errors);
        details.SetCanDelete(true);
        await details.InitializeAsync(log.FilePath);
        Assert.Equal(fileName, details.Title);
        Assert.Equal(["Start Time", "Duration"], details.Rows.Select(row => row.Name));
        Assert.Equal("00:00:01", details.Rows[1].Details);

        await details.OpenCommand.ExecuteAsync(null);
        Assert.Equal(fileName, playback.LoadedLogFile);
        playback.StopPlaybackCommand.Execute(null);
        await details.DeleteCommand.ExecuteAsync(null);
        Assert.False(File.Exists(fileName));
        Assert.True(details.WasLogFileDeleted);
        Assert.False(details.DeleteCommand.CanExecute(null));
        Assert.Empty(Answers.For(errors).Calls);
    }
}
