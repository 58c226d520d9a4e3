/*
 * Tests the quarter-mile and delta-speed timers, the performance page and its dashboard against a
 * ScanTool connected in demo mode, whose emulated vehicle drives off and slows again. Services the
 * code under test calls are Answers mocks, which record calls and reply from a table keyed by
 * member name. OnTheEmulatedAdapterAsync builds the scan tool and PID monitor each adapter test
 * uses, and those tests end with StopEverything so no polling outlives them. The constructor
 * installs the in-memory preferences, and Dispose removes the temporary app-data directory.
 */
using System.Reflection;
using Microsoft.Maui.Storage;
using WelmeBex.AppCore.Services;
using WelmeBex.Core.ProgramInformation;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Dials.Speed;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.ViewModels.Performance;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Distance;
using WelmeBex.Utilities.Performance;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.VehicleManagement;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// The performance timers' view models over the vehicle speed of the emulated adapter.
/// </summary>
public class PerformanceTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance of this class for each fact, so every test gets its own fresh
    /// directory.
    /// </summary>
    private readonly string appDataDirectory = Directory.CreateTempSubdirectory("welmebex-performance-").FullName;

    /// <summary>
    /// The preferences store is one static instance, so values set in one test are still there in
    /// later tests.
    /// </summary>
    public PerformanceTests() => ServicesTests.PlatformPreferences.Install();

    /// <summary>
    /// The delete is recursive, so anything a test wrote under the directory goes with it.
    /// </summary>
    public void Dispose() => Directory.Delete(appDataDirectory, true);

    /// <summary>
    /// One object serves the PID monitor as both its initialization settings and its unit-system
    /// provider: no keep-alive, a 20 ms dwell, no playback and metric units.
    /// </summary>
    private sealed class Settings : IPIDMonitorInitialization, IUnitSystemProvider
    {
        public bool IsKeepAliveEnabled => false;
        public int DwellTimeMSec => 20;
        public bool SupportsDataPlayback => false;
        public UnitSystem UnitSystem => UnitSystem.Metric;
    }

    /// <summary>
    /// Both the cache and app-data directories point at the test's directory. Package files report
    /// as absent, and opening one throws FileNotFoundException.
    /// </summary>
    private sealed class AppFileSystem(string directory) : IFileSystem
    {
        public string CacheDirectory => directory;
        public string AppDataDirectory => directory;
        public Task<Stream> OpenAppPackageFileAsync(string filename) => throw new FileNotFoundException(filename);
        public Task<bool> AppPackageFileExistsAsync(string filename) => Task.FromResult(false);
    }

    /// <summary>
    /// The emulated vehicle drives off to 120 km/h and back, so the run takes under a minute; the
    /// run is kept and opens in its details.
    /// </summary>
    [Fact]
    public async Task QuarterMileIsTimedOverASimulatedRun()
    {
        // SetCurrent is a non-public static on MAUI's FileSystem, called by reflection so that
        // FileSystem.Current answers with this test's directory.
        typeof(FileSystem).GetMethod("SetCurrent", BindingFlags.Static | BindingFlags.NonPublic)!.Invoke(null, [new AppFileSystem(appDataDirectory)]);
        var (scanTool, pidMonitor) = await OnTheEmulatedAdapterAsync();
        var vehicles = Answers.Of<IVehicleManagementService>();
        // A property is answered under its getter's name, hence the "get_" prefix.
        Answers.For(vehicles).Results["get_" + nameof(IVehicleManagementService.ActiveVehicle)] = new Vehicle { Id = "1", Name = "Test car" };
        var dialogs = Answers.Of<IDialogService>();
        var navigation = Answers.Of<INavigationService>();
        var performanceNavigation = Answers.Of<IPerformanceNavigation>();
        // Navigation's Performance property hands back the performance-navigation mock, so the
        // call that shows results is recorded on it and read at the end.
        Answers.For(navigation).Results["get_" + nameof(INavigationService.Performance)] = performanceNavigation;
        var viewModel = new QuarterMileViewModel(scanTool, pidMonitor, new DistanceCalculator(pidMonitor), vehicles, navigation, dialogs, Answers.Of<IErrorService>(), new InlineMainThread());
        var statuses = new List<string>();
        // Status texts ending in "sec" are skipped, so the list keeps only the named phases
        // asserted below.
        viewModel.PropertyChanged += (_, e) => { if (e.PropertyName == nameof(viewModel.StatusText) && !viewModel.StatusText.EndsWith("sec")) statuses.Add(viewModel.StatusText); };

        // The ready status shows from the start.
        Assert.True(viewModel.IsStatusTextAvailable);
        Assert.False(viewModel.DisplayResultsCommand.CanExecute(null));
        viewModel.StartCommand.Execute(null);
        // This polls every 200 ms until the results file holds a run, or for at most four minutes.
        // On a timeout the loop just ends, and Assert.Single below fails.
        var deadline = DateTime.Now.AddMinutes(4);
        while (QuarterMileResults.GetFromJsonFile().Count == 0 && DateTime.Now < deadline)
            await Task.Delay(200);
        // Stopping here ends the demo polling, so no later reading changes the view model during
        // the assertions.
        await pidMonitor.StopEverything();

        Assert.Equal(["Waiting for the vehicle to pull away", "Recording", "Complete"], statuses);
        // Another run can be started once one is complete.
        Assert.True(viewModel.StartCommand.CanExecute(null));
        Assert.True(viewModel.DistanceIntervals[0].IsCompleted);
        // The time must be seconds with exactly two decimals, for example "12.34".
        Assert.Matches(@"^\d+\.\d\d$", viewModel.DistanceIntervals[0].Time);
        // The quarter mile is timed too.
        Assert.Matches(@"^\d+\.\d\d$", viewModel.DistanceIntervals[1].Time);
        var results = Assert.Single(QuarterMileResults.GetFromJsonFile());
        Assert.Equal(["EighthMile", "QuarterMile"], results.Distances.Select(distance => distance.Name));
        Assert.True(results.IsMetricResults);
        // Under metric units, the first two splits fall at 10 and 20 km/h.
        Assert.Equal([10, 20], results.Splits.Take(2).Select(split => split.Speed));
        // The eighth mile is reached before the quarter mile.
        Assert.True(results.Distances[0].Time < results.Distances[1].Time);

        // The option selector answers with the stored run as if the user had picked it.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplaySingleOptionSelector)] = new ValueSingleOptionItem<QuarterMileResults>(results);
        await viewModel.DisplayResultsCommand.ExecuteAsync(null);
        // The single call recorded on performance navigation carries the chosen results as its
        // first argument.
        var shown = (QuarterMileResults)Answers.For(performanceNavigation).Calls.Single().Args[0]!;
        var details = new QuarterMileDetailsViewModel(null!, vehicles, dialogs, null!, Answers.Of<IErrorService>());
        details.SetResults(shown);
        Assert.Equal(["EighthMile", "QuarterMile"], details.DistanceIntervals.Select(interval => interval.Name));
    }

    /// <summary>
    /// The delta-speed timer waits for the emulated vehicle to pull away from a standstill and
    /// then measures until it reaches 97 km/h; the fastest shown stays that of a faster run before;
    /// the same command aborts a run, which the last result tells.
    /// </summary>
    [Fact]
    public async Task DeltaSpeedRunIsMeasuredToItsFinishSpeedAndAborted()
    {
        var (scanTool, pidMonitor) = await OnTheEmulatedAdapterAsync();
        var vehicles = Answers.Of<IVehicleManagementService>();
        // A stored fastest of 1.5 s beats any emulated run, so the shown fastest stays "1.5 sec".
        Answers.For(vehicles).Results["get_" + nameof(IVehicleManagementService.ActiveVehicle)] = new Vehicle { Id = "1", Name = "Test car", FastestDeltaSpeed = 1.5 };
        var viewModel = new DeltaSpeedViewModel(scanTool, null!, pidMonitor, vehicles, Answers.Of<IDialogService>(), Answers.Of<IErrorService>(), new InlineMainThread());
        var statuses = new List<DeltaSpeedStatus>();
        // This completes on the first LastResult ending in " sec", the finished time. TrySetResult
        // lets later matches pass without throwing.
        var complete = new TaskCompletionSource();
        viewModel.PropertyChanged += (_, e) => { if (e.PropertyName == nameof(viewModel.Status)) statuses.Add(viewModel.Status); };
        viewModel.PropertyChanged += (_, e) => { if (e.PropertyName == nameof(viewModel.LastResult) && viewModel.LastResult.EndsWith(" sec")) complete.TrySetResult(); };

        // The timer must be made active before Start. Until then its status stays Ready.
        viewModel.SetActive();
        Assert.Equal(DeltaSpeedStatus.Ready, viewModel.Status);
        viewModel.StartCommand.Execute(null);
        Assert.Equal(DeltaSpeedStatus.GettingSpeed, viewModel.Status);
        // WaitAsync throws TimeoutException if no time is shown within a minute.
        await complete.Task.WaitAsync(TimeSpan.FromMinutes(1));
        Assert.Equal([DeltaSpeedStatus.GettingSpeed, DeltaSpeedStatus.Measuring, DeltaSpeedStatus.Complete], statuses);
        // This matches whole seconds with an optional single decimal, for example "9.4 sec".
        Assert.Matches(@"^\d+(\.\d)? sec$", viewModel.LastResult);
        Assert.Equal("1.5 sec", viewModel.FastestResult);
        // The first Execute starts a new run and the second, the same command, aborts it. That
        // sets the LastResult checked at the end.
        viewModel.StartCommand.Execute(null);
        viewModel.StartCommand.Execute(null);
        viewModel.SetNotActive();
        await pidMonitor.StopEverything();

        // Unedited, the range runs from 0 to 97 km/h in metric units.
        Assert.Equal("0-97 km/h", viewModel.SpeedRangeString);
        Assert.Equal("Aborted by the user", viewModel.LastResult);
    }

    /// <summary>
    /// A delta-speed run left mid-way is ended as the page is left: the vehicle's speed is no longer
    /// read for it, as no other reader needs PIDs.
    /// </summary>
    [Fact]
    public async Task DeltaSpeedRunLeftMidwayIsEnded()
    {
        var (scanTool, pidMonitor) = await OnTheEmulatedAdapterAsync();
        var viewModel = new PerformanceViewModel(scanTool, null!, pidMonitor, new DistanceCalculator(pidMonitor), Answers.Of<IVehicleManagementService>(),
            Answers.Of<INavigationService>(), Answers.Of<IDialogService>(), Answers.Of<IDeviceDisplayService>(), new DashboardService(null!, null!, null!), Answers.Of<IErrorService>(), new InlineMainThread());
        var measuring = new TaskCompletionSource();
        // The handler ignores the property name and checks Status on every change.
        viewModel.DeltaSpeed.PropertyChanged += (_, _) => { if (viewModel.DeltaSpeed.Status == DeltaSpeedStatus.Measuring) measuring.TrySetResult(); };

        await viewModel.OnPageAppearingAsync();
        viewModel.DeltaSpeed.StartCommand.Execute(null);
        await measuring.Task.WaitAsync(TimeSpan.FromMinutes(1));
        // The counter is hooked only after leaving, so any response it sees came after the page
        // went.
        await viewModel.OnPageDisappearingAsync();
        var readsAfterLeaving = 0;
        pidMonitor.NewPIDResponseArrived += (_, _) => readsAfterLeaving++;
        await Task.Delay(300);
        // The session and polling state are read before StopEverything, which would end them
        // itself.
        var polling = pidMonitor.IsSessionValid;
        var pollingState = pidMonitor.PollingState;
        await pidMonitor.StopEverything();

        Assert.Equal(0, readsAfterLeaving);
        Assert.False(polling);
        // The ended run's timer leaves Graphs' Start enabled.
        Assert.Equal(PollingMode.None, pollingState);
    }

    /// <summary>
    /// With the speed in mph in a custom unit system, the splits are the times at each 10 mph, and
    /// the results say so.
    /// </summary>
    [Fact]
    public void QuarterMileSplitsAreInTheSpeedUnitOfACustomUnitSystem()
    {
        // Neither the monitor nor the distance is real. The timer gets its readings by hand,
        // through the handler it subscribed.
        var pidMonitor = Answers.Of<IPIDMonitor>();
        var distance = Answers.Of<IDistanceCalculator>();
        var timer = new QuarterMileTimer(TimeSpan.FromSeconds(1), pidMonitor, distance, Answers.Of<IVehicleManagementService>(), Answers.Of<IErrorService>());
        QuarterMileResults? results = null;
        timer.QuarterMileRunCompleted += (_, e) => results = e.Results;
        // This is a custom copy of metric with only the speed set to the English descriptive unit,
        // mph.
        var mphSpeed = UnitSystem.Metric.ToCustom();
        mphSpeed.SetUnit(UnitGroups.Speed, UnitGroups.Speed.English.Descriptive);

        timer.Start();
        // The handler is the argument of the single recorded subscription to NewPIDResponseArrived
        // made by Start.
        var speedRead = (EventHandler<PIDResponseEventArgs>)Answers.For(pidMonitor).Calls.Single(c => c.Name == "add_" + nameof(IPIDMonitor.NewPIDResponseArrived)).Args[0]!;
        // Readings come at 0, 1 and 2 s, at 0, 17 and 33 km/h. In mph, 17 km/h is about 10.6 and
        // 33 km/h about 20.5, so 10 and 20 mph are both passed.
        foreach (var (second, kph) in new[] { (0, 0.0), (1, 17.0), (2, 33.0) })
        {
            // The distance is set before each reading so the timer sees it at that reading: 0,
            // 0.25, then 0.5.
            Answers.For(distance).Results["get_" + nameof(IDistanceCalculator.Distance)] = second * 0.25;
            speedRead(pidMonitor, new PIDResponseEventArgs(new PIDResponse(PID.SAE.VehicleSpeed, DateTime.Now.AddSeconds(second), kph) { UnitSystem = mphSpeed }));
        }

        // The responses carry the mph unit system, so the results are not metric.
        Assert.False(results!.IsMetricResults);
        Assert.Equal([10, 20], results.Splits.Select(split => split.Speed));
    }

    private static async Task<(ScanTool, PIDMonitor)> OnTheEmulatedAdapterAsync()
    {
        var settings = new Settings();
        var scanTool = new ScanTool();
        // Demo mode connects to the emulated adapter. The second argument is null.
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        // The one settings object fills both of the monitor's settings parameters.
        return (scanTool, new PIDMonitor(scanTool, settings, settings));
    }

    /// <summary>
    /// Edit sets the vehicle's delta-speed test's speeds, shown in the speed's unit, which the timer then runs to; the run's
    /// time is kept with the vehicle, shown as its last and fastest once the timer is active again.
    /// </summary>
    [Fact]
    public async Task DeltaSpeedTestsSpeedsAreEditedAndItsRunKeptWithTheVehicle()
    {
        // The vehicle service is a real one stored in the test's directory. Only its dialogs,
        // navigation and purchases are mocks.
        var vehicles = new VehicleManagementService(Answers.Of<IDialogService>(), Answers.Of<INavigationService>(), Answers.Of<WelmeBex.InAppPurchasing.IInAppPurchaseService>());
        await vehicles.InitializeAsync(appDataDirectory, "WelmeBex");
        await vehicles.SetActiveVehicle(vehicles.AddNewVehicle("", 2012, "Honda", "Civic", ""));
        var dialogs = Answers.Of<IDialogService>();
        // The answer to ShowViewAsync is a function of the call's arguments. It takes the tests'
        // view model, sets the finish speed to 50, saves, and returns the save's task.
        Answers.For(dialogs).Results[nameof(IDialogService.ShowViewAsync)] = (Func<object?[], object?>)(args =>
        {
            var tests = (TestContainerViewModel)args[0]!;
            tests.FinishSpeed = "50";
            return tests.SaveCommand.ExecuteAsync(null);
        });
        var (scanTool, pidMonitor) = await OnTheEmulatedAdapterAsync();
        var viewModel = new DeltaSpeedViewModel(scanTool, null!, pidMonitor, vehicles, dialogs, Answers.Of<IErrorService>(), new InlineMainThread());
        // Continuations run asynchronously, so the awaiting test does not resume inside the
        // timer's PropertyChanged raise.
        var complete = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        viewModel.PropertyChanged += (_, e) => { if (e.PropertyName == nameof(viewModel.LastResult) && viewModel.LastResult.EndsWith(" sec")) complete.TrySetResult(); };

        await viewModel.EditCommand.ExecuteAsync(null);
        Assert.Equal("0-50 km/h", viewModel.SpeedRangeString);
        // A custom unit system with the speed in mph shows the speeds in mph.
        var mphSpeed = UnitSystem.Metric.ToCustom();
        mphSpeed.SetUnit(UnitGroups.Speed, UnitGroups.Speed.English.Descriptive);
        scanTool.Units.UnitSystem = mphSpeed;
        // 50 km/h is 31.07 mph, shown as "31".
        Assert.Equal("0-31 mph", viewModel.SpeedRangeString);
        // Metric is restored before the run, so the stored speeds stay in km/h.
        scanTool.Units.UnitSystem = UnitSystem.Metric;
        // The saved finish speed is in the database, in km/h.
        Assert.Equal(50, vehicles.VehicleDatabase.FindById(vehicles.ActiveVehicle.Id).DeltaSpeedFinishSpeed);
        // Saving ends with a toast, the last dialog call recorded.
        Assert.Equal(nameof(IDialogService.DisplayToast), Answers.For(dialogs).Calls.Last().Name);
        viewModel.SetActive();
        viewModel.StartCommand.Execute(null);
        await complete.Task.WaitAsync(TimeSpan.FromMinutes(1));
        viewModel.SetNotActive();
        await pidMonitor.StopEverything();

        var stored = vehicles.VehicleDatabase.FindById(vehicles.ActiveVehicle.Id);
        // This is the vehicle's only run, so its last time is also its fastest.
        Assert.Equal(stored.LastDeltaSpeed, stored.FastestDeltaSpeed);
        var again = new DeltaSpeedViewModel(scanTool, null!, pidMonitor, vehicles, dialogs, Answers.Of<IErrorService>(), new InlineMainThread());
        again.SetActive();
        // The "#,0.#" format keeps at most one decimal, so 12.34 shows as "12.3 sec" and 5 as "5
        // sec".
        Assert.Equal($"{stored.LastDeltaSpeed:#,0.#} sec", again.LastResult);
        Assert.Equal(again.LastResult, again.FastestResult);
        again.SetNotActive();
    }

    /// <summary>
    /// Shown, the performance page's dashboard takes the graph colours and is drawn again and
    /// again, its dials showing the emulated vehicle's speed; a change of the speed units is told
    /// to the delta-speed timer while the page shows. Hidden, drawing pauses.
    /// </summary>
    [Fact]
    public async Task PerformanceDashboardIsDrawnWithTheVehiclesSpeedWhileShown()
    {
        var (scanTool, pidMonitor) = await OnTheEmulatedAdapterAsync();
        // The dashboard service is enumerated for its dials, so the speed dial can be found after
        // the page appears.
        var dashboards = new DashboardService(null!, null!, null!);
        var viewModel = new PerformanceViewModel(scanTool, null!, pidMonitor, new DistanceCalculator(pidMonitor), Answers.Of<IVehicleManagementService>(),
            Answers.Of<INavigationService>(), Answers.Of<IDialogService>(), Answers.Of<IDeviceDisplayService>(), dashboards, Answers.Of<IErrorService>(), new InlineMainThread());
        var drawn = 0;
        // Each invalidation of the layout counts as one drawing.
        viewModel.DashboardLayout.LayoutInvalidated += (_, _) => drawn++;
        var speedRanges = 0;
        viewModel.DeltaSpeed.PropertyChanged += (_, e) => { if (e.PropertyName == nameof(DeltaSpeedViewModel.SpeedRangeString)) speedRanges++; };

        await viewModel.OnPageAppearingAsync();
        // Appearing applies the graph colour scheme to the dashboard layout.
        Assert.Equal(WelmeBex.Core.ColorScheme.Graph.FontColor, viewModel.DashboardLayout.FontColor);
        var speedDial = dashboards.OfType<SpeedEllipticalDashboardItem>().Single();
        var deadline = DateTime.Now.AddSeconds(10);
        // This waits up to 10 s for the emulated speed to reach the dial.
        while (speedDial.Value == 0 && DateTime.Now < deadline)
            await Task.Delay(100);
        // Raised while the page shows, this change must reach the delta-speed timer once.
        StaticData.RaiseSpeedMeasurementSystemChanged(this, EventArgs.Empty);
        await Task.Delay(500);
        await viewModel.OnPageDisappearingAsync();
        // The 200 ms pause lets drawing settle before the count is taken. After that, the second
        // raise comes while the page is hidden.
        await Task.Delay(200);
        var drawnWhileShown = drawn;
        StaticData.RaiseSpeedMeasurementSystemChanged(this, EventArgs.Empty);
        await Task.Delay(300);
        await pidMonitor.StopEverything();

        Assert.True(speedDial.Value > 0);
        Assert.True(drawnWhileShown > 2);
        Assert.Equal(drawnWhileShown, drawn);
        // Only the change raised while the page showed updated the speed range.
        Assert.Equal(1, speedRanges);
    }

    /// <summary>
    /// The four dials go on the factory layout while the VIN is unknown, on the swatch once it is
    /// known; a speed response reaches the speed dial alone, the others keep the null response.
    /// </summary>
    [Fact]
    public void PerformanceDashboardShowsSpeedOnItsDial()
    {
        var dashboards = new DashboardService(null!, null!, null!);
        var dashboard = new PerformanceDashboard(dashboards);
        // The dials exist only after CreateDashboard, so the speed response is set after it.
        dashboard.CreateDashboard();
        dashboard.SetPIDResponse(new PIDResponse(PID.SAE.VehicleSpeed, DateTime.Now, 88));

        Assert.IsType<MyFactoryLayout>(dashboard.Layout);
        // Only the speed dial shows the response. The other three keep the empty text of the null
        // response.
        Assert.Equal(["88", "", "", ""], dashboards.Select(dial => dial.Text));
        Assert.Equal(88, dashboards.OfType<SpeedEllipticalDashboardItem>().Single().Value);

        // IsUnknownVin is static and shared by the whole run, so finally sets it back to unknown
        // for the tests that follow.
        StaticData.IsUnknownVin = false;
        try
        {
            dashboard = new PerformanceDashboard(new DashboardService(null!, null!, null!));
            dashboard.CreateDashboard();
            Assert.IsType<SwatchDashboardLayout>(dashboard.Layout);
        }
        finally
        {
            StaticData.IsUnknownVin = true;
        }
    }
}
