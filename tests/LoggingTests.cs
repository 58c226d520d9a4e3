/*
 * Tests CSV logging, log lists, log details, playback and map drawing on a demo-mode adapter
 * connection, each test in its own temporary log folder. The nested Settings object is passed to
 * PIDMonitor and LoggingManager in all three of its roles: logging settings, monitor setup and
 * unit system. Most tests connect a ScanTool in demo mode, choose PIDs on a PIDMonitor and log
 * through a LoggingManager over it. They then run view-model commands and check the results.
 * Objects made by Answers.Of get their return values through Answers.For(...).Results, and the
 * tests check what was called on them through Calls.
 */
using CommunityToolkit.Mvvm.Messaging;
using WelmeBex.AppCore.Maps;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.ViewModels.Logs;
using WelmeBex.Mvvm.ViewModels.Logs.DataLogging;
using WelmeBex.Mvvm.ViewModels.Logs.Graphing;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Logging.Csv;
using WelmeBex.Utilities.Logging.Data;
using WelmeBex.Utilities.Logging.Playback;
using WelmeBex.Utilities.Services;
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
    /// <summary>
    /// xUnit creates one instance per test, so each test gets a unique folder. Logs from one test
    /// never appear in another's list, and Dispose deletes the folder with everything in it.
    /// </summary>
    private readonly string logDirectory = Directory.CreateTempSubdirectory("welmebex-logs-").FullName;

    public void Dispose() => Directory.Delete(logDirectory, true);

    /// <summary>
    /// One object implements the three interfaces so that a single instance can be handed over as
    /// logging settings, monitor initialization and unit-system provider. Only Trigger can be set
    /// at creation. The other values are fixed: logging on, push-button control, no sample time, 50
    /// ms dwell and metric units.
    /// </summary>
    private sealed class Settings(string directory) : ILoggingManagerSettingsProvider, IPIDMonitorInitialization, IUnitSystemProvider
    {
        public bool IsEnabled => true;
        /// <summary>
        /// With PlayButton, logging starts only when asked; LoggingAsTheAdapterConnects passes
        /// WhenConnected to make the connection start it.
        /// </summary>
        public LoggingTrigger Trigger { get; init; } = LoggingTrigger.PlayButton;
        public LoggingControl Control => LoggingControl.PushLogButtons;
        public int SampleTime => 0;
        public string LogfileDirectory => directory;
        /// <summary>
        /// The test class creates the directory, so this reports true until Dispose deletes it.
        /// </summary>
        public bool IsLogfileDirectoryAvailable => Directory.Exists(directory);
        /// <summary>
        /// The listed log's details row is expected to begin with this vehicle name.
        /// </summary>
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
        // Two PIDs are chosen, which the listed log's details later report as two PID
        // measurements.
        pidMonitor.Options.SelectedPids.AddRange([PID.SAE.EngineRPM, PID.SAE.VehicleSpeed]);
        var loggingManager = new LoggingManager(settings, pidMonitor, settings);
        var vehicles = Answers.Of<IVehicleManagementService>();
        // The list view model asks for the active vehicle and gets the settings' vehicle, whose
        // name the row's details must start with.
        Answers.For(vehicles).Results["get_" + nameof(IVehicleManagementService.ActiveVehicle)] = settings.Vehicle;
        var errors = Answers.Of<IErrorService>();
        var playback = new DataLoggingPlaybackViewModel(scanTool, pidMonitor, errors, new InlineMainThread());
        var dialogs = Answers.Of<IDialogService>();
        // The two-button alert answers true, so the confirmation asked before playback is
        // accepted.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayTwoButtonAlert)] = true;
        var viewModel = new LogFilesViewModel(playback, scanTool, pidMonitor, vehicles, loggingManager, new DataLoggingManager(),
            dialogs, Answers.Of<INavigationService>(), null!, errors, new InlineMainThread());
        var lines = 0;
        var fourLines = new TaskCompletionSource();
        // Counts completed monitor frames and releases the wait at the fourth, so several rows are
        // polled before the log is stopped.
        pidMonitor.PIDFrameCompleted += (_, _) => { if (++lines == 4) fourLines.TrySetResult(); };

        // Before logging, only Start can run; after Start, the two commands must have swapped.
        Assert.False(viewModel.StopCsvLoggingCommand.CanExecute(null));
        await viewModel.StartCsvLoggingCommand.ExecuteAsync(null);
        // The path is read while the log is current, and the listed row must carry the same path.
        var fileName = loggingManager.CurrentCsvFileName;
        Assert.True(viewModel.StopCsvLoggingCommand.CanExecute(null));
        Assert.False(viewModel.StartCsvLoggingCommand.CanExecute(null));
        await fourLines.Task.WaitAsync(TimeSpan.FromSeconds(20));
        await viewModel.StopCsvLoggingCommand.ExecuteAsync(null);
        // The list shows CSV logs while the monitor runs; refreshed then, no other load races this one.
        await viewModel.RefreshCommand.ExecuteAsync(null);
        // Polling is stopped only after the refresh has read the list.
        await pidMonitor.StopEverything();

        Assert.Empty(Answers.For(errors).Calls);
        Assert.False(loggingManager.IsLoggingCsv);
        Assert.True(viewModel.StartCsvLoggingCommand.CanExecute(null));
        var row = Assert.Single(viewModel.LogFiles);
        Assert.Equal(fileName, row.FileName);
        Assert.Equal(Path.GetFileName(fileName), row.Name);
        Assert.StartsWith("Test car", row.Details);
        Assert.Contains("PID measurements: 2", row.Details);
        var log = Assert.Single(loggingManager.CsvLogFiles);
        // Four frames are expected to leave at least three samples. The next check parses the
        // first logged value with the invariant culture and expects it between 175 and 800, a
        // quarter of the simulated 700 and 3200.
        Assert.True(log.SamplesCount >= 3);
        // The simulated raw RPM swings between 700 and 3200.
        Assert.InRange(double.Parse(log.GetCsvFileLoggerItems()[0].DisplayText, System.Globalization.CultureInfo.InvariantCulture), 175, 800);

        // Tapping the listed log plays it back, once its playback is confirmed.
        var played = new TaskCompletionSource();
        // Only the Completed state releases the wait; the states raised before it are ignored.
        playback.RecordedPlaybackChanged += (_, e) => { if (e.PlaybackState == PlaybackState.Completed) played.TrySetResult(); };
        // Playing the listed row loads its file into the playback view model, and CanPlay stays
        // false while it plays.
        await viewModel.PlayCommand.ExecuteAsync(row);
        Assert.Equal(fileName, playback.LoadedLogFile);
        Assert.False(viewModel.CanPlay);
        await played.Task.WaitAsync(TimeSpan.FromSeconds(20));
        // After completion the playback can start again, and no error was reported while recording
        // or playing.
        Assert.True(playback.CanStart);
        Assert.Empty(Answers.For(errors).Calls);
    }

    /// <summary>
    /// A dashboard push button that stops the log while the adapter reports an error shows the error.
    /// </summary>
    [Fact]
    public async Task PushButtonStoppingALogShowsTheAdaptersError()
    {
        var settings = new Settings(logDirectory);
        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        var pidMonitor = new PIDMonitor(scanTool, settings, settings);
        pidMonitor.Options.SelectedPids.Add(PID.SAE.EngineRPM);
        var loggingManager = new LoggingManager(settings, pidMonitor, settings);
        var dialogs = Answers.Of<IDialogService>();
        var shown = new TaskCompletionSource<string>();
        // DisplayOKAlert's answer is a function that keeps the alert's first argument for the
        // assertion and returns a completed task.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayOKAlert)] = (Func<object?[], object?>)(args => { shown.TrySetResult((string)args[0]!); return Task.CompletedTask; });
        var responder = new WelmeBex.AppCore.Dashboards.PushButtonGaugeResponder(scanTool, Answers.Of<IVehicleManagementService>(), loggingManager, null!, dialogs);
        // Logging starts before the throwing handler is attached, so only the stop made by the
        // push button meets the exception.
        await loggingManager.StartLoggingAsync();
        // From here on, any change of the CSV logging flag throws a WelmeBexException with the
        // text NO DATA.
        loggingManager.IsLoggingCsvChanged += (_, _) => throw new WelmeBexException("NO DATA");

        // The push button stops the running log, and the exception from that stop must show as an
        // alert whose first argument is Adapter Error, within 10 seconds.
        await responder.StartOrStopLoggingAsync(null);

        Assert.Equal("Adapter Error", await shown.Task.WaitAsync(TimeSpan.FromSeconds(10)));
        await pidMonitor.StopEverything();
    }

    /// <summary>
    /// The PID monitor, the CSV logging of the engine speed and the app's lifecycle service, which hears
    /// the scan tool connect.
    /// </summary>
    private (ScanTool, PIDMonitor, LoggingManager) LoggingAsTheAdapterConnects(LoggingTrigger trigger)
    {
        var settings = new Settings(logDirectory) { Trigger = trigger };
        var scanTool = new ScanTool();
        // The monitor and logging manager are built before any connection, so the connection event
        // below is the one the lifecycle service reacts to.
        var pidMonitor = new PIDMonitor(scanTool, settings, settings);
        pidMonitor.Options.SelectedPids.Add(PID.SAE.EngineRPM);
        var loggingManager = new LoggingManager(settings, pidMonitor, settings);
        // StartHandlingEvents runs before the caller connects, so the service hears the
        // connection. No reference to it is returned, as only its event handling is used.
        new AppLifecycleService(scanTool, loggingManager, pidMonitor, Answers.Of<IGeoLocationService>(), Answers.Of<ICarScreenService>(),
            new StrongReferenceMessenger(), Answers.Of<IErrorService>()).StartHandlingEvents();
        return (scanTool, pidMonitor, loggingManager);
    }

    /// <summary>
    /// Start Logging: WhenConnected starts the CSV log of the PIDs chosen as the adapter connects, as
    /// the app's lifecycle service hears it; PlayButton, the default, leaves the start to the button.
    /// </summary>
    [Theory]
    [InlineData(LoggingTrigger.WhenConnected, 1)]
    [InlineData(LoggingTrigger.PlayButton, 0)]
    public async Task ConnectingStartsACsvLogWhenTheTriggerIsWhenConnected(LoggingTrigger trigger, int logs)
    {
        var (scanTool, pidMonitor, loggingManager) = LoggingAsTheAdapterConnects(trigger);

        // With WhenConnected, the connection alone must start the CSV log; with PlayButton,
        // nothing is logging afterwards and the refresh finds no file.
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        Assert.Equal(logs == 1, loggingManager.IsLoggingCsv);
        await loggingManager.StopLoggingAsync();
        await pidMonitor.StopEverything();
        // The file list is refreshed only after logging and polling have stopped, so the log just
        // written is included.
        await loggingManager.RefreshCsvLogFilesAsync();
        Assert.Equal(logs, loggingManager.CsvLogFiles.Count);
    }

    /// <summary>
    /// A page left (PID Values' reader, Graphs) stops the polling of its own PIDs only: the open log,
    /// a reader still reading, gets its rows on.
    /// </summary>
    [Fact]
    public async Task AnOpenLogGetsRowsOnAfterThePagesReadingBesideItAreLeft()
    {
        var (scanTool, pidMonitor, loggingManager) = LoggingAsTheAdapterConnects(LoggingTrigger.WhenConnected);
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        // A reader page that polls vehicle speed starts and stops beside the open log, then the
        // Graphs page appears and leaves. Neither may end the log's polling of engine RPM.
        var page = new PIDsTests.Reader(() => [PID.SAE.VehicleSpeed]);
        await pidMonitor.StartAsync(PollingMode.RealTimeCollection, page);
        await pidMonitor.StopAsync(page);
        var graphs = GraphingTests.Graphs(scanTool, pidMonitor);
        await graphs.OnPageAppearingAsync();
        await graphs.OnPageDisappearingAsync();

        // Two frames are read after the pages left, and the second must hold engine RPM alone,
        // without any PID of the pages.
        var frames = await FramesAsync(pidMonitor, 2);
        await loggingManager.StopLoggingAsync();
        Assert.Equal([PID.SAE.EngineRPM], frames[1].Responses.Select(response => response.PID));
    }

    /// <summary>
    /// Beside an open log, Graphs' Start graphs its PIDs (Menu refused meanwhile); Stop ends Graphs'
    /// polling, enables Start and Menu again, and the log's PIDs go on being polled.
    /// </summary>
    [Fact]
    public async Task GraphsStartAndStopBesideAnOpenLog()
    {
        var (scanTool, pidMonitor, loggingManager) = LoggingAsTheAdapterConnects(LoggingTrigger.WhenConnected);
        // The log's PID becomes vehicle speed before the connection starts the log, so the frames
        // checked below must hold speed.
        pidMonitor.Options.SelectedPids[0] = PID.SAE.VehicleSpeed;
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        var graphs = GraphingTests.Graphs(scanTool, pidMonitor);
        await graphs.OnPageAppearingAsync();

        Assert.True(graphs.StartCommand.CanExecute(null));
        await graphs.StartCommand.ExecuteAsync(null);
        // While Graphs polls, its menu command is refused.
        Assert.False(graphs.ShowMenuCommand.CanExecute(null));
        await graphs.StopCommand.ExecuteAsync(null);
        Assert.True(graphs.StartCommand.CanExecute(null));
        Assert.True(graphs.ShowMenuCommand.CanExecute(null));
        // After Graphs' Stop, the second frame read must still hold the log's vehicle speed and
        // nothing else.
        var frames = await FramesAsync(pidMonitor, 2);
        await loggingManager.StopLoggingAsync();
        Assert.Equal([PID.SAE.VehicleSpeed], frames[1].Responses.Select(response => response.PID));
    }

    /// <summary>
    /// A log left open over a Disconnect gets rows again once the adapter connects again.
    /// </summary>
    [Fact]
    public async Task AnOpenLogGetsRowsAgainAfterTheAdapterConnectsAgain()
    {
        var (scanTool, pidMonitor, loggingManager) = LoggingAsTheAdapterConnects(LoggingTrigger.WhenConnected);
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        // Only the connection is dropped; the log itself is never stopped here.
        scanTool.Disconnect();
        // The polling ends with the connection.
        await Task.Delay(300);

        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        // One frame within five seconds of reconnecting shows that polling resumed for the open
        // log; otherwise FramesAsync throws a TimeoutException.
        await FramesAsync(pidMonitor, 1);
        await loggingManager.StopLoggingAsync();
    }

    /// <summary>
    /// The next frames that the monitor reads; it is stopped then.
    /// </summary>
    private static async Task<List<PIDFrameCompletedEventArgs>> FramesAsync(PIDMonitor pidMonitor, int count)
    {
        var frames = new List<PIDFrameCompletedEventArgs>();
        var read = new TaskCompletionSource();
        // The handler runs on the thread that raises the event, so the list is locked while adding
        // and counting. The wait is released at exactly count frames, but frames arriving before
        // StopEverything finishes are still added, so the list can hold more. The handler stays
        // subscribed afterwards.
        pidMonitor.PIDFrameCompleted += (_, e) => { lock (frames) { frames.Add(e); if (frames.Count == count) read.TrySetResult(); } };
        // A TimeoutException fails the caller if count frames are not read within five seconds.
        await read.Task.WaitAsync(TimeSpan.FromSeconds(5));
        // All polling is stopped before the frames are returned, so callers stop logging on a
        // monitor that no longer polls.
        await pidMonitor.StopEverything();
        return frames;
    }

    /// <summary>
    /// Logs the PIDs on the emulated adapter for a moment, as the app's logging controls start it.
    /// </summary>
    private async Task<(ScanTool, PIDMonitor, string)> LogOnTheEmulatedAdapterAsync(params PID[] pids)
    {
        var settings = new Settings(logDirectory);
        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        var pidMonitor = new PIDMonitor(scanTool, settings, settings);
        pidMonitor.Options.SelectedPids.AddRange(pids);
        var loggingManager = new LoggingManager(settings, pidMonitor, settings);
        // The start must report Started, otherwise the test fails here rather than on a missing
        // file.
        Assert.Equal(LoggingManager.StartLoggingResult.Started, await loggingManager.StartLoggingAsync());
        var fileName = loggingManager.CurrentCsvFileName;
        // Logs for 600 ms; callers expect at least three rows from this.
        await Task.Delay(600);
        await loggingManager.StopLoggingAsync();
        await pidMonitor.StopEverything();
        // The monitor comes back stopped and the scan tool still connected, for callers to reuse
        // along with the log's path.
        return (scanTool, pidMonitor, fileName);
    }

    /// <summary>
    /// A logged CSV file plays back row after row, at its logged pace slowed by the speed ratio.
    /// </summary>
    [Fact]
    public async Task LoggedCsvFileIsPlayedBackAtItsPace()
    {
        var (_, _, fileName) = await LogOnTheEmulatedAdapterAsync(PID.SAE.EngineRPM, PID.SAE.VehicleSpeed);

        var log = await CSVLog.FromLogFile(fileName, null);
        // A speed ratio of 0.5 plays the log at half its logged pace.
        var playback = new CSVLogPlayback(log) { SpeedRatio = 0.5 };
        var played = new List<int>();
        var states = new List<PlaybackState>();
        var completed = new TaskCompletionSource();
        // The row numbers raised must be 0 to Count − 1, in order and each once.
        playback.PlaybackFrameProcessed += (_, e) => played.Add(e.RowNo);
        playback.PlaybackStateChanged += (_, e) => { states.Add(e.PlaybackState); if (e.PlaybackState == PlaybackState.Completed) completed.TrySetResult(); };
        // The start time is taken before Play so that the elapsed time covers the whole playback.
        var started = DateTime.Now;
        playback.Play();
        await completed.Task.WaitAsync(TimeSpan.FromSeconds(20));

        Assert.True(log.Count >= 3);
        Assert.Equal(["EngineRPM (rpm)", "VehicleSpeed (km/h)"], log.DataItems.Select(item => item.Name));
        Assert.InRange(log.Max("VehicleSpeed (km/h)"), 0, 120);
        Assert.Equal(Enumerable.Range(0, log.Count), played);
        // Only Playing and then Completed may be raised. The elapsed-time check after this doubles
        // the logged span and allows 50 ms: a log spanning 0 to 0.6 s must take at least 1.15 s.
        Assert.Equal([PlaybackState.Playing, PlaybackState.Completed], states);
        // At half speed the playback takes twice the logged time.
        Assert.True(DateTime.Now - started >= TimeSpan.FromSeconds(2 * (log.TimeOf(log.Count - 1) - log.TimeOf(0)) - 0.05));
    }

    /// <summary>
    /// A paused playback resumes where it was paused, its pause the last state told before it
    /// plays on to its end.
    /// </summary>
    [Fact]
    public async Task PausedPlaybackResumesWhereItWasPaused()
    {
        var path = Path.Combine(logDirectory, "log.csv");
        // Ten rows 0.2 s apart give times 0.0 to 1.8 and RPM values 800 to 809.
        File.WriteAllLines(path, ["Time (s),EngineRPM (rpm)", .. Enumerable.Range(0, 10).Select(row => $"{row * 0.2:F1},{800 + row}")]);
        var settings = new Settings(logDirectory);
        var scanTool = new ScanTool();
        // The monitor is built without a connection, because the playback reads only the file.
        var playback = new DataLoggingPlaybackViewModel(scanTool, new PIDMonitor(scanTool, settings, settings), Answers.Of<IErrorService>(), new InlineMainThread());
        var states = new List<PlaybackState>();
        var completed = new TaskCompletionSource();
        playback.RecordedPlaybackChanged += (_, e) => { states.Add(e.PlaybackState); if (e.PlaybackState == PlaybackState.Completed) completed.TrySetResult(); };
        await playback.StartPlayback(path);
        // The pause comes after 500 ms, partway through the 1.8 s log.
        await Task.Delay(500);
        playback.PausePlaybackCommand.Execute(null);
        // The time remaining when paused must be unchanged once the resume returns.
        var paused = playback.PlaybackTimeRemaining;

        Assert.True(playback.ResumePlaybackCommand.CanExecute(null));
        // The resume is started but not awaited: 300 ms later only Playing and Paused may have
        // been raised, so the resume has not yet reported Playing.
        var resuming = playback.ResumePlaybackCommand.ExecuteAsync(null);
        await Task.Delay(300);
        Assert.Equal([PlaybackState.Playing, PlaybackState.Paused], states);
        await resuming;
        Assert.Equal(paused, playback.PlaybackTimeRemaining);
        await completed.Task.WaitAsync(TimeSpan.FromSeconds(5));
        Assert.Equal([PlaybackState.Playing, PlaybackState.Paused, PlaybackState.Playing, PlaybackState.Completed], states);
    }

    /// <summary>
    /// A log played with the vehicle disconnected hands on its values as the PID monitor's
    /// responses, as they were logged, in a session of the monitor; the graphs start as it plays and graph them.
    /// </summary>
    [Fact]
    public async Task PlayedLogsValuesAreThePIDMonitorsResponsesAndGraphed()
    {
        var (scanTool, pidMonitor, fileName) = await LogOnTheEmulatedAdapterAsync(PID.SAE.EngineRPM);
        // The adapter is disconnected before playback, so the monitor's responses can come only
        // from the log.
        scanTool.Disconnect();
        // Metric is the unit system the log was written in through Settings.
        scanTool.Units.UnitSystem = UnitSystem.Metric;
        var graphs = GraphingTests.Graphs(scanTool, pidMonitor);
        await graphs.OnPageAppearingAsync();
        var playback = new DataLoggingPlaybackViewModel(scanTool, pidMonitor, Answers.Of<IErrorService>(), new InlineMainThread());
        var rpm = new List<double>();
        // Each response the monitor raises is cast to PIDResponse and its value is recorded in
        // order.
        pidMonitor.NewPIDResponseArrived += (_, e) => rpm.Add(((PIDResponse)e.PIDResponse).Value);
        var completed = new TaskCompletionSource();
        playback.RecordedPlaybackChanged += (_, e) => { if (e.PlaybackState == PlaybackState.Completed) completed.TrySetResult(); };

        await playback.StartPlayback(fileName);
        // During playback Graphs' Start is disabled and the monitor's session is valid.
        Assert.False(graphs.StartCommand.CanExecute(null));
        Assert.True(pidMonitor.IsSessionValid);
        await completed.Task.WaitAsync(TimeSpan.FromSeconds(20));

        var log = await CSVLog.FromLogFile(fileName, null);
        Assert.True(log.Count >= 3);
        // The values raised must equal the log's EngineRPM column row by row, and the graph series
        // must have one point per row.
        Assert.Equal(Enumerable.Range(0, log.Count).Select(row => (double)log[row]["EngineRPM (rpm)"]!), rpm);
        Assert.Equal(log.Count, graphs.GraphConfiguration!.Graph.Series["EngineRPM"].Count);
    }

    /// <summary>
    /// A recorded log's details: its start and duration; Open plays it back in the list's player,
    /// Delete deletes its file.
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
        // About 1.3 s of logging, which the details must show as a duration of 00:00:01 in whole
        // seconds.
        await Task.Delay(1300);
        await loggingManager.StopLoggingAsync();
        var errors = Answers.Of<IErrorService>();
        var dialogs = Answers.Of<IDialogService>();
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayTwoButtonAlert)] = true;
        var navigation = Answers.Of<INavigationService>();
        // The playback view model exists before the details open the log, and Open must load the
        // file into it.
        var playback = new DataLoggingPlaybackViewModel(scanTool, pidMonitor, errors, new InlineMainThread());
        await pidMonitor.StopEverything();

        var details = new LogFileDetailsViewModel(settings, loggingManager, dialogs, navigation, errors);
        // Delete stays disabled unless SetCanDelete(true) is called first.
        details.SetCanDelete(true);
        await details.InitializeAsync(fileName);
        Assert.Equal(fileName, details.Title);
        Assert.Equal(["Start Time", "Duration"], details.Rows.Select(row => row.Name));
        Assert.Equal("00:00:01", details.Rows[1].Details);

        await details.OpenCommand.ExecuteAsync(null);
        Assert.Equal(fileName, playback.LoadedLogFile);
        // The playback is stopped before the file it loaded is deleted.
        playback.StopPlaybackCommand.Execute(null);
        await details.DeleteCommand.ExecuteAsync(null);
        Assert.False(File.Exists(fileName));
        Assert.True(details.WasLogFileDeleted);
        // Once the file is gone, Delete is disabled.
        Assert.False(details.DeleteCommand.CanExecute(null));
        Assert.Empty(Answers.For(errors).Calls);
    }

    /// <summary>
    /// A log the app records with its GPS PIDs opens on the map and is drawn, as in its details: its
    /// columns are named as the map reads them, its values are numbers. Play plays the log opened last, and once the
    /// log is closed, Stop ends the trip that Play started.
    /// </summary>
    [Fact]
    public async Task LogRecordedWithGpsIsDrawnOnTheMap()
    {
        ServicesTests.PlatformPreferences.Install();
        var settings = new Settings(logDirectory);
        // This monitor never polls, so the log holds only the frame the test raises.
        var pidMonitor = Answers.Of<IPIDMonitor>();
        var loggingManager = new LoggingManager(settings, pidMonitor, settings);
        await loggingManager.StartLoggingCsvAsync(new VehicleLog(settings.Vehicle), [PID.SAE.EngineRPM, PID.GPSLatitude, PID.GPSLongitude]);
        // The handler LoggingManager registered on PIDFrameCompleted is taken from the recorded
        // add call. It is invoked once, writing exactly one row: RPM 1726.25 at 48.85, 2.35.
        var frame = (EventHandler<PIDFrameCompletedEventArgs>)Answers.For(pidMonitor).Calls.Single(call => call.Name == "add_PIDFrameCompleted").Args[0]!;
        frame(pidMonitor, new PIDFrameCompletedEventArgs(DateTime.Now,
            [new PIDResponse(PID.SAE.EngineRPM, DateTime.Now, 1726.25), new PIDResponse(PID.GPSLatitude, DateTime.Now, 48.85), new PIDResponse(PID.GPSLongitude, DateTime.Now, 2.35)]));
        var fileName = loggingManager.CurrentCsvFileName;
        await loggingManager.StopLoggingAsync();
        var dialogs = Answers.Of<IDialogService>();
        // The option selector answers with the logged file, so Open on the map picks it, and the
        // progress dialog answers with a progress view.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplaySingleOptionSelector)] = new WelmeBex.Mvvm.Core.Primitives.SingleOptionItem(Path.GetFileName(fileName), fileName);
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayProgressDialog)] = Answers.Of<WelmeBex.AppCore.Interfaces.IProgressView>();
        var errors = Answers.Of<IErrorService>();

        // Its details draw its route too, read as the log writes it whatever the device's culture.
        var (detailsMap, detailsLine) = (Answers.Of<IMapRenderer>(), Answers.Of<IPolyline>());
        // CreatePolyline returns detailsLine, whose Add calls record the points that are drawn.
        Answers.For(detailsMap).Results[nameof(IMapRenderer.CreatePolyline)] = detailsLine;
        var details = new LogFileDetailsViewModel(settings, loggingManager, dialogs, Answers.Of<INavigationService>(), errors);
        await details.InitializeAsync(fileName);
        var culture = System.Globalization.CultureInfo.CurrentCulture;
        // German formatting uses a decimal comma, so the route must be read independently of the
        // culture to give 48.85 and 2.35. The original culture is restored straight after.
        System.Globalization.CultureInfo.CurrentCulture = new("de-DE");
        Assert.True(await ((IMapLocationProvider)details).LoadMapLocationsAsync(() => detailsMap));
        System.Globalization.CultureInfo.CurrentCulture = culture;
        // Exactly one point is added, latitude first, then longitude.
        Assert.Equal([48.85, 2.35], Answers.For(detailsLine).Calls.Single(call => call.Name == nameof(IPolyline.Add)).Args);

        var locations = new OBDFusion.Services.GeoLocationService();
        locations.Initialize();
        var vehicles = Answers.Of<IVehicleManagementService>();
        // The maps view model is given one vehicle, id 7, marked active.
        Answers.For(vehicles).Results[nameof(IVehicleManagementService.GetVehicles)] = new List<Vehicle> { new() { Id = "7", IsActive = true } };
        var trips = Answers.Of<WelmeBex.Utilities.TripManagement.ITripManager>();
        var trip = new WelmeBex.Utilities.TripManagement.Trip();
        // CurrentTrip returns this trip, whose state the end of the test checks.
        Answers.For(trips).Results["get_" + nameof(WelmeBex.Utilities.TripManagement.ITripManager.CurrentTrip)] = trip;
        var maps = new WelmeBex.Mvvm.ViewModels.Maps.MapsViewModel(new ScanTool(), vehicles, new WelmeBex.Utilities.Settings.Preferences(), loggingManager, trips, locations,
            Answers.Of<IDeviceDisplayService>(), dialogs, errors, new InlineMainThread());
        var map = Answers.Of<IMapRenderer>();
        // The renderer is set before Open, so the route is drawn on it.
        maps.SetRenderer(map);

        await maps.OpenCommand.ExecuteAsync(null);
        await maps.OnPageAppearingAsync();

        Assert.Empty(Answers.For(errors).Calls);
        // The first DisplayColorPath call gets the route: one point, whose logged 1726.25 is
        // expected as 1726.
        var route = (List<WelmeBex.Utilities.Locations.LocationPoint>)Answers.For(map).Calls.First(call => call.Name == nameof(IMapRenderer.DisplayColorPath)).Args[0]!;
        Assert.Equal((new WelmeBex.OBD2.ECU.LatLon(48.85, 2.35), 1726), (Assert.Single(route).LatLon, route[0].LogItemValue));

        // A log opened after the one played, closed or not, is the one played: its last row is reached.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayTwoButtonAlert)] = true;
        // Optionally closes the open log first. It then writes a log of identical points, makes it
        // the selector's answer, opens it and plays it. Finally it polls up to 50 × 100 ms for the
        // playback clock to reach rows − 1 seconds, for example 00:00:02 for three rows.
        async Task playAnother(string name, int rows, bool closeFirst)
        {
            if (closeFirst)
                await maps.CloseCommand.ExecuteAsync(null);
            var path = Path.Combine(logDirectory, name);
            File.WriteAllLines(path, ["Time (s),Latitude,Longitude", .. Enumerable.Repeat("0,48.85,2.35", rows)]);
            Answers.For(dialogs).Results[nameof(IDialogService.DisplaySingleOptionSelector)] = new WelmeBex.Mvvm.Core.Primitives.SingleOptionItem(name, path);
            await maps.OpenCommand.ExecuteAsync(null);
            await maps.PlayCommand.ExecuteAsync(null);
            var last = TimeSpan.FromSeconds(rows - 1).ToString(@"hh\:mm\:ss");
            for (var i = 0; i < 50 && maps.PlaybackTime != last; i++)
                await Task.Delay(100);
            Assert.Equal(last, maps.PlaybackTime);
        }
        // Playing the first log is what starts the trip that Stop ends below.
        await maps.PlayCommand.ExecuteAsync(null);
        await playAnother("second.csv", 2, true);
        // The third log is opened while the second is still open.
        await playAnother("third.csv", 3, false);
        await maps.CloseCommand.ExecuteAsync(null);
        // After Close, Play must still play the log opened last; Stop then closes the trip.
        await maps.PlayCommand.ExecuteAsync(null);
        await maps.StopCommand.ExecuteAsync(null);
        Assert.Equal(WelmeBex.Utilities.TripManagement.TripState.Closed, trip.TripState);
        Assert.Empty(Answers.For(errors).Calls);
    }

    /// <summary>
    /// A data log's details: its session's rows and PIDs read from its header, its GPS records
    /// drawn as a route, and the file deleted once that is confirmed.
    /// </summary>
    [Fact]
    public async Task DataLogDetailsShowTheSessionDrawItsRouteAndDeleteIt()
    {
        // Writes the hex text of both doubles' bytes in BitConverter's order, latitude first.
        string gps(double latitude, double longitude) => Convert.ToHexString([.. BitConverter.GetBytes(latitude), .. BitConverter.GetBytes(longitude)]);
        var path = Path.Combine(logDirectory, "trip.oct");
        // Header lines for start, end, distance and PIDs come first, then a blank line, then
        // tab-separated records. Each latitude record carries both coordinates in its hex field.
        File.WriteAllLines(path, ["Start=2026-05-01T10:00:00.0000000Z", "End=2026-05-01T10:25:30.0000000Z", "Distance=16.0934", "PID=GPS Latitude", "PID=GPS Longitude", "",
            $"0\tGPS Latitude\t48.1\t{gps(48.1, 11.5)}", "0\tGPS Longitude\t11.5\t00", $"1\tGPS Latitude\t48.2\t{gps(48.2, 11.6)}", "1\tGPS Longitude\t11.6\t00"]);
        var dialogs = Answers.Of<IDialogService>();
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayTwoButtonAlert)] = true;
        var viewModel = new DataLogFileDetailsViewModel(new Settings(logDirectory), dialogs, Answers.Of<IErrorService>());
        var map = Answers.Of<IMapRenderer>();
        Answers.For(map).Results[nameof(IMapRenderer.CreatePolyline)] = Answers.Of<IPolyline>();

        await viewModel.InitializeAsync(path);
        Assert.Equal("Log trip.oct", viewModel.Title);
        // The span from start to end is 25 min 30 s, giving 00:25:30. The start is shown as local
        // long time, and 16.0934 km is rounded to 16.1 km.
        Assert.Equal(["00:25:30", new DateTime(2026, 5, 1, 10, 0, 0, DateTimeKind.Utc).ToLocalTime().ToLongTimeString(), "16.1 km"], viewModel.FileDetails.Select(row => row.Details));
        Assert.Equal(["GPS Latitude", "GPS Longitude"], viewModel.PIDs.Select(pid => pid.PIDNameMetadata));
        Assert.True(await ((IMapLocationProvider)viewModel).LoadMapLocationsAsync(() => map));
        // Two polylines are expected from the two GPS records.
        Assert.Equal(2, Answers.For(map).Calls.Count(call => call.Name == nameof(IMapRenderer.AddPolyline)));
        var centre = (WelmeBex.Utilities.Locations.Location)Answers.For(map).Calls.Last(call => call.Name == nameof(IMapRenderer.MoveToRegion)).Args[0]!;
        // The last MoveToRegion centres on the last record's point, 48.2, 11.6.
        Assert.Equal(new WelmeBex.OBD2.ECU.LatLon(48.2, 11.6), centre.LatLon);

        // Delete stays disabled until SetCanDelete(true); after deleting, the file is gone and the
        // PID list is cleared.
        Assert.False(viewModel.DeleteCommand.CanExecute(null));
        viewModel.SetCanDelete(true);
        await viewModel.DeleteCommand.ExecuteAsync(null);
        Assert.False(File.Exists(path));
        Assert.True(viewModel.WasLogFileDeleted);
        Assert.Empty(viewModel.PIDs);
    }

    /// <summary>
    /// A CSV log's PID column as a row of its statistics: its unit apart from its name, and its
    /// lowest, highest and mean value over the lines that hold a number.
    /// </summary>
    [Fact]
    public async Task CsvLogColumnRowShowsTheColumnsStatistics()
    {
        var path = Path.Combine(logDirectory, "log.csv");
        // The second line's RPM cell is empty, so only 700 and 3200 count as numbers.
        File.WriteAllLines(path, ["Time (s),Engine RPM (RevolutionsPerMinute),Note", "0,700,a", "1,,b", "2,3200,c"]);

        // One row is made for each column except time.
        var rows = (await CSVLogDisplayItem.ReadAsync(path)).GetColumnItems().Select(item => new CsvLogFileRow(item)).ToArray();

        // The unit in parentheses is split into words at each capital letter.
        Assert.Equal(["Engine RPM (Revolutions Per Minute)", "Note (??????????)"], rows.Select(row => row.Name));
        // Worked example: minimum 700, maximum 3200, mean (700 + 3200) / 2 = 1950.0, and 2
        // samples, because the empty cell is skipped.
        Assert.Equal("(700 to 3200)   Avg: 1950.0   Samples: 2", rows[0].Details);
        Assert.Equal(path, rows[0].FileName);
    }

    /// <summary>
    /// The emulated adapter has no logging module: its data logging is offered as a premium
    /// feature, whose purchase page opens once the user agrees; CSV logging isn't offered there.
    /// </summary>
    [Fact]
    public async Task DataLoggingWithoutALoggingModuleOpensThePurchasePage()
    {
        var settings = new Settings(logDirectory);
        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        var pidMonitor = new PIDMonitor(scanTool, settings, settings);
        var dialogs = Answers.Of<IDialogService>();
        // The two-button alert answers true, so the user agrees to open the purchase page.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayTwoButtonAlert)] = true;
        var navigation = Answers.Of<INavigationService>();
        var purchase = Answers.Of<ISettingsNavigation>();
        // The Settings navigation returns purchase, whose calls are checked below.
        Answers.For(navigation).Results["get_" + nameof(INavigationService.Settings)] = purchase;
        var viewModel = new DataLoggingViewModel(scanTool, pidMonitor, Answers.Of<IErrorService>(), new InlineMainThread(),
            new LoggingManager(settings, pidMonitor, settings), new DataLoggingManager(), navigation, Answers.Of<IVehicleManagementService>(), dialogs);

        // CSV logging cannot be started from this view model.
        Assert.False(viewModel.StartOrStopCsvLoggingCommand.CanExecute(null));
        await viewModel.StartOrStopDataLoggingCommand.ExecuteAsync(null);

        // Exactly one call must reach the purchase navigation, and data logging stays off.
        Assert.Equal(nameof(ISettingsNavigation.OpenPurchaseExtrasPageAsync), Assert.Single(Answers.For(purchase).Calls).Name);
        Assert.False(viewModel.IsDataLoggingActive);
    }

    /// <summary>
    /// A data log's PID is graphed on a vertical axis fixed at the PID's range, in the unit
    /// system in force: the vehicle speed's 0 to 255 km/h in miles per hour.
    /// </summary>
    [Fact]
    public void DataLogGraphAxisSpansThePidsRangeInTheUnitSystem()
    {
        var english = Answers.Of<IUnitSystemProvider>();
        // The unit provider reports the English system.
        Answers.For(english).Results["get_" + nameof(IUnitSystemProvider.UnitSystem)] = UnitSystem.English;

        var source = new DataLoggingGraphDataSource(new WelmeBex.Utilities.Logging.Data.DataLogFile("trip.oct"), new("VehicleSpeed"), english);

        Assert.Equal(0, source.YAxisMin);
        // 255 km/h × 0.621371 ≈ 158.45 mph, compared to two decimal places.
        Assert.Equal(158.45, source.YAxisMax, 2);
    }

    /// <summary>
    /// A CSV log's Details converts it to a data log beside it, under the name the options give,
    /// of the PIDs chosen among its columns while a progress that can be cancelled shows; the data
    /// log's details open. Cancelled before the PIDs are chosen, nothing is written.
    /// </summary>
    [Fact]
    public async Task CsvLogsDetailsConvertItToADataLogOfThePidsChosen()
    {
        var (scanTool, pidMonitor, fileName) = await LogOnTheEmulatedAdapterAsync(PID.SAE.EngineRPM, PID.SAE.VehicleSpeed);
        var settings = new Settings(logDirectory);
        var loggingManager = new LoggingManager(settings, pidMonitor, settings);
        var dialogs = Answers.Of<IDialogService>();
        var progress = Answers.Of<IProgressBarView>();
        CancellationTokenSource cancellation = null!;
        // The converter options name the output converted, so the data log is written as
        // converted.oct beside the CSV file.
        Answers.For(dialogs).Results[nameof(IDialogService.PromptUserForDataLogFileConverterOptionsAsync)] = new DataLogFileConverterOptions("converted");
        // The progress dialog's answer keeps the CancellationTokenSource passed as its third
        // argument and returns the progress view.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayProgressBarDialog)] = (Func<object?[], object?>)(args => { cancellation = (CancellationTokenSource)args[2]!; return progress; });
        // The multi-option prompt marks VehicleSpeed among the offered options and returns them,
        // so only speed is converted.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayPromptMultipleOptionSinglePageAsync)] = (Func<object?[], object?>)(args =>
        {
            var options = (MultipleOptionItem[])args[3]!;
            options.Single(option => option.Name == "VehicleSpeed").IsSelected = true;
            return options;
        });
        var logNavigation = Answers.Of<ILogNavigation>();
        var navigation = Answers.Of<INavigationService>();
        Answers.For(navigation).Results["get_" + nameof(INavigationService.Log)] = logNavigation;
        var errors = Answers.Of<IErrorService>();
        var list = new LogFilesViewModel(new DataLoggingPlaybackViewModel(scanTool, pidMonitor, errors, new InlineMainThread()), scanTool, pidMonitor,
            Answers.Of<IVehicleManagementService>(), loggingManager, new DataLoggingManager(), dialogs, navigation, null!, errors, new InlineMainThread())
        { SelectedLogFileType = LogFileType.CSV };
        await list.RefreshCommand.ExecuteAsync(null);

        // Details on a CSV row runs the conversion, then navigates once to the data log's details
        // with its path.
        await list.DisplayLogFileDetailsCommand.ExecuteAsync(Assert.Single(list.LogFiles));

        var dataLog = (string)Assert.Single(Answers.For(logNavigation).Calls).Args[0]!;
        Assert.Equal(Path.Combine(Path.GetDirectoryName(fileName)!, "converted.oct"), dataLog);
        // The progress view must be closed last.
        Assert.Equal(nameof(IProgressBarView.CloseAsync), Answers.For(progress).Calls.Last().Name);
        DataLogger.OpenAndReadFileMetadata(dataLog, out var metadata, out var pids);
        Assert.Equal(["VehicleSpeed"], pids.Select(pid => pid.PIDNameMetadata));
        var log = await CSVLog.FromLogFile(fileName, null);
        // Each record must equal the CSV file's speed in invariant text, row by row.
        Assert.Equal(Enumerable.Range(0, log.Count).Select(row => Convert.ToString(log[row]["VehicleSpeed (km/h)"], System.Globalization.CultureInfo.InvariantCulture)), dataLog.ReadLogPIDData().Select(record => (string)record.Value));
        // The data log's start-to-end span must match the last CSV row's time, to three decimal
        // places.
        Assert.Equal(log.TimeOf(log.Count - 1), (metadata.EndDate - metadata.StartDate).TotalSeconds, 3);

        // The data log is deleted so the second run starts with none.
        File.Delete(dataLog);
        // This time the prompt cancels the conversion before returning the options unchanged. No
        // second navigation may happen and no data log may be written.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayPromptMultipleOptionSinglePageAsync)] = (Func<object?[], object?>)(args =>
        {
            cancellation.Cancel();
            return args[3];
        });
        await list.DisplayLogFileDetailsCommand.ExecuteAsync(list.LogFiles[0]);
        Assert.Single(Answers.For(logNavigation).Calls);
        Assert.Empty(loggingManager.DataLogFiles);
        Assert.Empty(Answers.For(errors).Calls);
    }

    /// <summary>
    /// Delete All Log Files, shown the data logs, deletes the data logs with the CSV logs.
    /// </summary>
    [Fact]
    public async Task DeleteAllLogFilesDeletesTheDataLogsWithTheCsvLogs()
    {
        var (scanTool, pidMonitor, fileName) = await LogOnTheEmulatedAdapterAsync(PID.SAE.VehicleSpeed);
        // Converts the CSV log, with all the PIDs read from it, into a data log named converted
        // beside it.
        await DataLogger.CreateFromCsvLogAsync(fileName, DateTime.Now, await DataLogger.ReadCsvLogPidsAsync(fileName, default), new DataLogFileConverterOptions("converted"), default);
        var settings = new Settings(logDirectory);
        var dialogs = Answers.Of<IDialogService>();
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayTwoButtonAlert)] = true;
        var errors = Answers.Of<IErrorService>();
        var list = new LogFilesViewModel(new DataLoggingPlaybackViewModel(scanTool, pidMonitor, errors, new InlineMainThread()), scanTool, pidMonitor,
            Answers.Of<IVehicleManagementService>(), new LoggingManager(settings, pidMonitor, settings), new DataLoggingManager(), dialogs, Answers.Of<INavigationService>(), null!, errors, new InlineMainThread());
        await list.RefreshCommand.ExecuteAsync(null);
        // With no file type chosen, the list shows the data log as its only row.
        Assert.IsType<DataLogFileRow>(Assert.Single(list.LogFiles));

        await list.DeleteAllRowsCommand.ExecuteAsync(null);

        Assert.Empty(list.LogFiles);
        // The whole folder tree must be empty afterwards, including the CSV log the list did not
        // show.
        Assert.Empty(Directory.GetFiles(logDirectory, "*", SearchOption.AllDirectories));
        Assert.Empty(Answers.For(errors).Calls);
    }

    /// <summary>
    /// The log list's menu offers CSV logging through an ELM327 adapter only, not on an SAE J1850
    /// connection, and Delete All only while nothing is being logged.
    /// </summary>
    [Fact]
    public async Task LogListsMenuOffersCsvLoggingByTheAdapterType()
    {
        // No PIDs are logged; this only yields a connected scan tool and a stopped monitor.
        var (scanTool, pidMonitor, _) = await LogOnTheEmulatedAdapterAsync();
        var settings = new Settings(logDirectory);
        var vehicles = Answers.Of<IVehicleManagementService>();
        Answers.For(vehicles).Results["get_" + nameof(IVehicleManagementService.ActiveVehicle)] = settings.Vehicle;
        var dialogs = Answers.Of<IDialogService>();
        var errors = Answers.Of<IErrorService>();
        var loggingManager = new LoggingManager(settings, pidMonitor, settings);
        var list = new LogFilesViewModel(new DataLoggingPlaybackViewModel(scanTool, pidMonitor, errors, new InlineMainThread()), scanTool, pidMonitor,
            vehicles, loggingManager, new DataLoggingManager(), dialogs, Answers.Of<INavigationService>(), null!, errors, new InlineMainThread());
        // Reads the menu items from the second argument of the latest dialog call and keeps the
        // texts of the available ones.
        string[] offered() => [.. ((WelmeBexMenuItem[])Answers.For(dialogs).Calls.Last().Args[1]!).Where(item => item.IsAvailable).Select(item => item.Text)];

        await list.ShowMenuCommand.ExecuteAsync(null);
        Assert.Equal(["Start Data Logging", "Start CSV Logging", "Delete All Log Files"], offered());
        // While logging, Stop replaces Start for CSV logging, and Delete All is not offered.
        await loggingManager.StartLoggingAsync();
        await list.ShowMenuCommand.ExecuteAsync(null);
        Assert.Equal(["Start Data Logging", "Stop CSV Logging"], offered());
        await loggingManager.StopLoggingAsync();
        await pidMonitor.StopEverything();

        var connection = scanTool.Connection.ConnectionInformation;
        // Calls the only non-public instance constructor of ConnectionInformation with SAE J1850
        // VPW and the demo adapter's name. The result is set on the connection's property, so the
        // menu sees a J1850 connection.
        var j1850 = typeof(ConnectionInformation).GetConstructors(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Single()
            .Invoke([null, CommunicationProtocol.SAEJ1850VPW, connection.AdapterName, false, null]);
        typeof(ScanToolConnection).GetProperty(nameof(ScanToolConnection.ConnectionInformation))!.SetValue(scanTool.Connection, j1850);
        await list.ShowMenuCommand.ExecuteAsync(null);
        Assert.Equal(["Start Data Logging", "Delete All Log Files"], offered());
        Assert.Empty(Answers.For(errors).Calls);
    }

    /// <summary>
    /// The messages the app posts are listed as status messages; the menu's clear empties them.
    /// </summary>
    [Fact]
    public async Task StatusMessagesAreListedAndCleared()
    {
        ServicesTests.PlatformPreferences.Install();
        var dialogs = Answers.Of<IDialogService>();
        // The error service is built with real preferences and null for its other dependencies.
        var errors = new ErrorService(new WelmeBex.Utilities.Settings.Preferences(), dialogs, null!, null!, null!);
        var messages = new MessagesViewModel(Answers.Of<ICustomerSupportService>(), new WelmeBex.Utilities.Settings.Preferences(), dialogs, errors);

        errors.LogMessage("Connection", "Adapter found");
        await messages.RefreshCommand.ExecuteAsync(null);
        // The last message must end with the tag, a colon and the text.
        Assert.EndsWith("Connection: Adapter found", messages.Messages.Last());

        // The action sheet answers with the clear option, so showing the menu clears the list that
        // the refresh then reads.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayActionSheetAsync)] = "Clear all messages to date";
        await messages.ShowMenuCommand.ExecuteAsync(null);
        await messages.RefreshCommand.ExecuteAsync(null);
        Assert.Empty(messages.Messages);
    }
}
