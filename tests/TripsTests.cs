/*
 * Covers recording trips, listing, filtering and tagging them, the statistics, the trip meters and
 * the trip views. Some tests run the real TripManager over the emulated adapter in DemoMode.
 * Others use an IPIDMonitor whose event subscriptions are recorded, and the test calls those
 * handlers by hand. Either way, trips are stored in a temporary directory created for each test.
 * Still other tests give the view models ITripManager answers set by member name and check the
 * calls recorded. The constructor installs a main thread through DashboardJobsTests before every
 * test.
 */
using System.Reflection;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Maps;
using WelmeBex.Mvvm.ViewModels.Trips;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Distance;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.TripManagement;
using WelmeBex.Utilities.VehicleManagement;
using Preferences = WelmeBex.Utilities.Settings.Preferences;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// A trip recorded from the maps screen over the emulated adapter, kept in the trips database,
/// listed by the trip list and added up by the statistics.
/// </summary>
public class TripsTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test starts with an empty trips store.
    /// </summary>
    private readonly string dataDirectory = Directory.CreateTempSubdirectory("welmebex-trips-").FullName;

    public TripsTests() => DashboardJobsTests.InstallMainThread();

    public void Dispose() => Directory.Delete(dataDirectory, true);

    private sealed class AppData(string directory) : BaseDirectoryService
    {
        public override string AppDataDirectory => directory;
    }

    [Fact]
    public async Task TripRecordedOnTheMapIsListedWithItsStatistics()
    {
        ServicesTests.PlatformPreferences.Install();
        var preferences = new Preferences();
        var appData = new AppData(dataDirectory);
        var scanTool = new ScanTool();
        // Demo mode takes no connection settings, so null is passed.
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        var pidMonitor = new PIDMonitor(scanTool, new PIDMonitorInitialization(preferences), scanTool.UnitSystemProvider);
        var vehicle = new Vehicle { Id = "7", Name = "Test car", IsActive = true };
        var vehicles = Answers.Of<IVehicleManagementService>();
        // Answers the ActiveVehicle property, the "get_" prefix marking the getter; the two lines
        // below answer the methods the view models may call instead.
        Answers.For(vehicles).Results["get_" + nameof(IVehicleManagementService.ActiveVehicle)] = vehicle;
        Answers.For(vehicles).Results[nameof(IVehicleManagementService.GetActiveVehicle)] = vehicle;
        Answers.For(vehicles).Results[nameof(IVehicleManagementService.GetVehicles)] = new List<Vehicle> { vehicle };
        var errors = Answers.Of<IErrorService>();
        // The recorder writes its trips to the test directory, where a second TripManager later
        // reads them back.
        var recorder = new TripManager(pidMonitor, new DistanceCalculator(pidMonitor), appData);
        var maps = new MapsViewModel(scanTool, vehicles, preferences, null, recorder, Answers.Of<WelmeBex.Utilities.Services.IGeoLocationService>(),
            Answers.Of<IDeviceDisplayService>(), Answers.Of<IDialogService>(), errors, new InlineMainThread());
        var frames = 0;
        var recorded = new TaskCompletionSource();
        // TrySetResult completes the task once the 40th frame arrives; later frames keep counting
        // but change nothing.
        pidMonitor.PIDFrameCompleted += (_, _) => { if (++frames == 40) recorded.TrySetResult(); };

        await maps.PlayCommand.ExecuteAsync(null);
        // Play must start a trip straight away, before any frame has been read.
        Assert.Equal(TripState.InProgress, recorder.CurrentTrip?.TripState);
        // WaitAsync throws a TimeoutException if 40 frames do not arrive within 30 seconds, so the
        // test fails instead of hanging.
        await recorded.Task.WaitAsync(TimeSpan.FromSeconds(30));
        await maps.StopCommand.ExecuteAsync(null);
        // Stops all reading before the trip is listed, so no frames arrive while it is read back.
        await pidMonitor.StopEverything();
        Assert.Null(recorder.CurrentTrip);
        Assert.Empty(Answers.For(errors).Calls);

        // A fresh TripManager over the same directory only sees the trip if it was stored.
        var tripManager = new TripManager(pidMonitor, new DistanceCalculator(pidMonitor), appData);
        var trips = new TripCollectionViewModel(scanTool.UnitSystemProvider, vehicles, tripManager, Answers.Of<IDialogService>(), new InlineMainThread(),
            appData, Answers.Of<WelmeBex.Utilities.Services.IAppInformationService>(), preferences, errors);
        await trips.OnPageAppearingAsync();
        var model = Assert.Single(trips.Models);
        Assert.True(model.DisplayTripDetails);
        // Its next details page enables the previous page's button, told on the main thread that moved.
        var previous = new Microsoft.Maui.Controls.Button { Command = model.PreviousDetailPageCommand };
        var raisedOn = new List<int>();
        // Records the thread of each notification, to compare with the test's own thread below.
        model.PreviousDetailPageCommand.CanExecuteChanged += (_, _) => raisedOn.Add(Environment.CurrentManagedThreadId);
        Assert.False(previous.IsEnabled);
        model.NextDetailPageCommand.Execute(null);
        Assert.True(previous.IsEnabled);
        Assert.NotEmpty(raisedOn);
        // With InlineMainThread, every notification must come on the thread that ran the command.
        Assert.All(raisedOn, thread => Assert.Equal(Environment.CurrentManagedThreadId, thread));
        // A gasoline engine's trips show fuel figures, not electric energy.
        Assert.Equal((true, false), (model.DisplayFuelData, model.DisplayElectricEnergyData));
        var trip = model.Trip;
        Assert.False(trip.IsEmpty);
        Assert.True(trip.Duration > TimeSpan.Zero);
        // The emulated speed swings between 0 and 120 km/h.
        Assert.InRange(trip.MaximumSpeed, 1, 120);
        // The list shows the distance formatted in the scan tool's unit system, the same way
        // TripFormat.Distance formats it.
        Assert.Equal(TripFormat.Distance(trip.Distance, scanTool.UnitSystemProvider.UnitSystem), model.Distance);
        // Only the start and end events are recorded, in that order, although all event types are
        // asked for.
        Assert.Equal([TripEventType.TripStart, TripEventType.TripEnd],
            (await trip.GetEventsAsync(new HashSet<TripEventType>(Enum.GetValues<TripEventType>()))).Select(e => e.EventType));

        var statistics = new TripStatisticsViewModel(scanTool.UnitSystemProvider, preferences, vehicles, tripManager, Answers.Of<IDialogService>(), errors);
        await statistics.OnPageAppearingAsync();
        // One trip is counted for the vehicle.
        Assert.Equal(1, statistics.Data.Single(d => d.XValue == "Trips").YValue);
        // The statistics show the maximum speed rounded to one decimal place, so the trip's value
        // is rounded the same way.
        Assert.Equal(Math.Round(trip.MaximumSpeed, 1), statistics.Data.Single(d => d.XValue == "Maximum Speed (km/h)").YValue);
        Assert.Empty(Answers.For(errors).Calls);
    }

    [Fact]
    public async Task FilterChosenInItsPopupListsOnlyTheTripsOfThatTag()
    {
        ServicesTests.PlatformPreferences.Install();
        var vehicle = new Vehicle { Id = "7", Name = "Test car", IsActive = true };
        var vehicles = Answers.Of<IVehicleManagementService>();
        Answers.For(vehicles).Results["get_" + nameof(IVehicleManagementService.ActiveVehicle)] = vehicle;
        // The business trip runs from three to two hours ago, and the personal trip below from one
        // hour ago to now.
        var business = new Trip { VehicleId = "7", StartTime = DateTime.Now.AddHours(-3), EndTime = DateTime.Now.AddHours(-2), Tag = TripTag.Get("Business") };
        var personal = new Trip { VehicleId = "7", StartTime = DateTime.Now.AddHours(-1), EndTime = DateTime.Now, Tag = TripTag.Get("Personal") };
        var tripManager = Answers.Of<ITripManager>();
        Answers.For(tripManager).Results[nameof(ITripManager.GetKnownTripsForVehicleAsync)] = new List<Trip> { business, personal };
        // The trip shown is read again with its summaries and details.
        var loaded = new Trip { VehicleId = "7", StartTime = business.StartTime, EndTime = business.EndTime, Tag = business.Tag, SampleCount = 5 };
        // Returns the loaded copy only for the business trip and any other trip unchanged, so
        // Assert.Same below shows which object reached the list.
        Answers.For(tripManager).Results[nameof(ITripManager.GetSummariesAndDetailsForTripAsync)] = (Func<object?[], object?>)(args => args[0] == business ? loaded : args[0]);
        var dialogs = Answers.Of<IDialogService>();
        var errors = Answers.Of<IErrorService>();
        var trips = new TripCollectionViewModel(new ScanTool().UnitSystemProvider, vehicles, tripManager, dialogs, new InlineMainThread(),
            new AppData(dataDirectory), Answers.Of<WelmeBex.Utilities.Services.IAppInformationService>(), new Preferences(), errors);

        await trips.SelectFilterCommand.ExecuteAsync(null);
        // Takes the filter object handed to the filter dialog from its recorded call. The popup
        // view model then edits that same object, as the popup would.
        var filter = (TripFilter)Answers.For(dialogs).Calls.Single(call => call.Name == nameof(IDialogService.DisplayTripFilterConfigurationAsync)).Args[0]!;
        var popup = new TripFilterViewModel(filter, errors);
        // Selects "Business" by its position in the popup's list of tag names.
        popup.TripTagIndex = Array.IndexOf(popup.TripTagNames, "Business");
        await popup.OKCommand.ExecuteAsync(null);
        // The page reads the trips again and applies the filter OK saved.
        await trips.OnPageAppearingAsync();
        // Only the business trip is left, as its loaded copy with details.
        Assert.Same(loaded, Assert.Single(trips.Models).Trip);
        Assert.Same(loaded, trips.OpenTrip);

        await trips.ResetFilterCommand.ExecuteAsync(null);
        // After the reset, both trips are listed again in the order the manager returned them.
        Assert.Equal([business, personal], trips.Models.Select(model => model.Trip));
        Assert.Empty(Answers.For(errors).Calls);
    }

    /// <summary>
    /// Each press of Previous Period steps back from the period shown, and Next Period forward from it.
    /// </summary>
    [Fact]
    public async Task PreviousAndNextPeriodStepFromThePeriodShown()
    {
        ServicesTests.PlatformPreferences.Install();
        var tripManager = Answers.Of<ITripManager>();
        // Every statistics request gets an empty collection; only the requested time frames matter
        // here.
        Answers.For(tripManager).Results[nameof(ITripManager.CalculateStatisticsByTimeRangeAsync)] = new TripStatisticsCollection();
        var statistics = new TripStatisticsViewModel(new ScanTool().UnitSystemProvider, new Preferences(), Answers.Of<IVehicleManagementService>(), tripManager,
            Answers.Of<IDialogService>(), Answers.Of<IErrorService>()) { TimeFrame = TimeFrame.Year };

        await statistics.DisplayPreviousTimePeriodAsync();
        await statistics.DisplayNextTimePeriodAsync();
        await statistics.DisplayPreviousTimePeriodAsync();
        await statistics.DisplayPreviousTimePeriodAsync();
        // Each step requests statistics starting at the shown year's offset from this year.
        // Previous gives -1, Next gives 0, then Previous twice gives -1 and -2, so every step
        // starts from the period shown and not from the current year.
        Assert.Equal([-1, 0, -1, -2], Answers.For(tripManager).Calls.Select(call => ((TimeFrame)call.Args[0]!).Start.Year - DateTime.Today.Year));
        // The title shows the last period requested, two years back.
        Assert.Equal((DateTime.Today.Year - 2).ToString(), statistics.Title);
    }

    /// <summary>
    /// The day chosen among the trips' days stays shown as the page returns and reads the trips again.
    /// </summary>
    [Fact]
    public async Task DayChosenInTheStatisticsStaysAsThePageReturns()
    {
        ServicesTests.PlatformPreferences.Install();
        var vehicle = new Vehicle { Id = "7", Name = "Test car", IsActive = true };
        var vehicles = Answers.Of<IVehicleManagementService>();
        Answers.For(vehicles).Results[nameof(IVehicleManagementService.GetActiveVehicle)] = vehicle;
        // The monitor and distance calculator answer nothing here; the manager only stores and
        // reads trips.
        var tripManager = new TripManager(Answers.Of<IPIDMonitor>(), Answers.Of<IDistanceCalculator>(), new AppData(dataDirectory));
        foreach (var day in new[] { -1, 0 })
        {
            tripManager.StartNewTrip(vehicle);
            // One trip yesterday and one today, each starting and ending at the same moment.
            tripManager.CurrentTrip.StartTime = tripManager.CurrentTrip.EndTime = DateTime.Now.AddDays(day);
            // Closed, so the stored trip counts as finished.
            tripManager.CurrentTrip.TripState = TripState.Closed;
        }
        var statistics = new TripStatisticsViewModel(new ScanTool().UnitSystemProvider, new Preferences(), vehicles, tripManager, Answers.Of<IDialogService>(), Answers.Of<IErrorService>());
        await statistics.OnPageAppearingAsync();
        await statistics.DisplayNextTripItemAsync();
        await statistics.DisplayNextTripItemAsync();
        // After two steps forward, the Title reads "All Trips" and DataTitle names the chosen
        // item. The pair is kept to compare after the page comes back.
        var today = (statistics.Title, statistics.DataTitle);
        Assert.Equal("All Trips", today.Title);

        // Leaving and reopening the page reads the trips again; the choice must survive that
        // reload.
        await statistics.OnPageDisappearingAsync();
        await statistics.OnPageAppearingAsync();
        Assert.Equal(today, (statistics.Title, statistics.DataTitle));
        // The chosen day holds one of the two trips.
        Assert.Equal(1, statistics.Data.Single(d => d.XValue == "Trips").YValue);
    }

    /// <summary>
    /// With no vehicle profile the trip list stays empty; its failed load is written to the log, not
    /// shown.
    /// </summary>
    [Fact]
    public async Task TripListWithNoVehicleShowsNoError()
    {
        ServicesTests.PlatformPreferences.Install();
        var errors = Answers.Of<IErrorService>();
        // The vehicle service has no answers set, so there is no active vehicle and the trip load
        // fails.
        var trips = new TripCollectionViewModel(new ScanTool().UnitSystemProvider, Answers.Of<IVehicleManagementService>(), Answers.Of<ITripManager>(), Answers.Of<IDialogService>(),
            new InlineMainThread(), new AppData(dataDirectory), Answers.Of<WelmeBex.Utilities.Services.IAppInformationService>(), new Preferences(), errors);

        await trips.OnPageAppearingAsync();
        Assert.Empty(trips.Models);
        // The only call to the error service is Error, the logging call, and no error is shown to
        // the user.
        Assert.Equal([nameof(IErrorService.Error)], Answers.For(errors).Calls.Select(call => call.Name));
    }

    /// <summary>
    /// A trip's distance is the speed read during it: a trip right after another leaves out the
    /// seconds between them.
    /// </summary>
    [Fact]
    public async Task TripDistanceLeavesOutTheGapBeforeIt()
    {
        ServicesTests.PlatformPreferences.Install();
        var vehicle = new Vehicle { Id = "7", Name = "Test car" };
        var pidMonitor = Answers.Of<IPIDMonitor>();
        var tripManager = new TripManager(pidMonitor, new DistanceCalculator(pidMonitor), new AppData(dataDirectory));
        var start = DateTime.Now;
        // Finds every handler subscribed to the named event by scanning the recorded add_ and
        // remove_ calls. It invokes a handler only if it was added more times than it was removed.
        // Distinct keeps a handler that was added twice from being called twice.
        void raise<T>(string name, T args)
        {
            var calls = Answers.For(pidMonitor).Calls;
            foreach (var handler in calls.Where(call => call.Name == "add_" + name).Select(call => call.Args[0]).Distinct().ToList())
                if (calls.Count(call => call.Name == "add_" + name && Equals(call.Args[0], handler)) > calls.Count(call => call.Name == "remove_" + name && Equals(call.Args[0], handler)))
                    ((EventHandler<T>)handler!)(pidMonitor, args);
        }
        // The speed is read every 0.2 s from the first second to the last.
        void drive(double from, double to)
        {
            // Reading count is round((to - from) / 0.2) + 1. For 0 to 3 that is 15 + 1 = 16
            // readings, at 0.0, 0.2, and so on to 3.0 seconds.
            for (var reading = 0; reading <= Math.Round((to - from) / 0.2); reading++)
            {
                // A constant 50 km/h, timestamped from start plus the reading's offset.
                var speed = new PIDResponse(PID.SAE.VehicleSpeed, start.AddSeconds(from + reading * 0.2), 50);
                raise(nameof(IPIDMonitor.NewPIDResponseArrived), new PIDResponseEventArgs(speed));
                // Each reading is also sent as a completed frame holding just that reading.
                raise(nameof(IPIDMonitor.PIDFrameCompleted), new PIDFrameCompletedEventArgs(speed.Time, [speed]));
            }
        }

        tripManager.StartNewTrip(vehicle);
        drive(0, 3);
        // Starting a new trip ends the first one at 3 s; the second trip's readings begin at 8.8
        // s, leaving a 5.8 s gap.
        tripManager.StartNewTrip(vehicle);
        drive(8.8, 21.6);
        // Closed so the second trip is stored as finished before the trips are read back.
        tripManager.CurrentTrip.TripState = TripState.Closed;

        var trips = await tripManager.GetKnownTripsForVehicleAsync(vehicle);
        // Expected distances: 50 × 3 / 3600 = 0.0417 km and 50 × 12.8 / 3600 = 0.1778 km. If the
        // gap were counted, the second trip would cover 50 × 18.6 / 3600 instead. Order sorts both
        // sides, since the stored order is not checked.
        Assert.Equal([Math.Round(50 * 3 / 3600.0, 4), Math.Round(50 * 12.8 / 3600, 4)], trips.Select(trip => Math.Round(trip.Distance, 4)).Order());
    }

    /// <summary>
    /// The meters since the first startup and of the total mileage count on after a restart (the
    /// distance calculator and the meters made anew); the one since the last startup starts again.
    /// </summary>
    [Fact]
    public async Task TripMetersSinceFirstStartupOutliveTheAppsRun()
    {
        ServicesTests.PlatformPreferences.Install();
        var vehicles = Answers.Of<IVehicleManagementService>();
        // A new vehicle id each run, so meter values from other tests or earlier runs do not mix
        // in.
        Answers.For(vehicles).Results["get_" + nameof(IVehicleManagementService.ActiveVehicle)] = new Vehicle { Id = Guid.NewGuid().ToString("N") };
        async Task<string[]> runAsync()
        {
            ((System.Collections.IDictionary)typeof(VehicleTripMeters).GetField("states", BindingFlags.NonPublic | BindingFlags.Static)!.GetValue(null)!).Clear();
            var pidMonitor = Answers.Of<IPIDMonitor>();
            // Started so that the calculator subscribes to the monitor's events, which the calls
            // below invoke.
            new DistanceCalculator(pidMonitor).Start();
            var meters = new TripMeterViewModel(new ScanTool().UnitSystemProvider, pidMonitor, vehicles, Answers.Of<IDialogService>(), Answers.Of<IErrorService>());
            // 72 km/h for 5 s: 0.1 km.
            PIDResponse speed = null!;
            // Two readings at 72 km/h, 5 s apart: 72 km/h is 20 m/s, and 20 × 5 = 100 m, or 0.1
            // km. Single also checks that there is exactly one subscriber.
            foreach (var second in new[] { 0, 5 })
                ((EventHandler<PIDResponseEventArgs>)Answers.For(pidMonitor).Calls.Single(c => c.Name == "add_" + nameof(IPIDMonitor.NewPIDResponseArrived)).Args[0]!)(
                    pidMonitor, new PIDResponseEventArgs(speed = new PIDResponse(PID.SAE.VehicleSpeed, DateTime.Today.AddSeconds(second), 72)));
            ((EventHandler<PIDFrameCompletedEventArgs>)Answers.For(pidMonitor).Calls.Single(c => c.Name == "add_" + nameof(IPIDMonitor.PIDFrameCompleted)).Args[0]!)(
                pidMonitor, new PIDFrameCompletedEventArgs(speed.Time, [speed]));
            await meters.OnPageAppearingAsync();
            return meters.TripMeters.Select(meter => meter.Distance).ToArray();
        }

        // First run: each of the three meters shows the 0.1 km just driven.
        Assert.Equal(["0.1 km", "0.1 km", "0.1 km"], await runAsync());
        // Second run: the first and third meters add up to 0.2 km, while the middle one starts
        // again at this run's 0.1 km.
        Assert.Equal(["0.2 km", "0.1 km", "0.2 km"], await runAsync());
    }

    [Fact]
    public async Task TagPickedForATripInTheListIsStoredWithIt()
    {
        ServicesTests.PlatformPreferences.Install();
        var vehicle = new Vehicle { Id = "7", Name = "Test car", IsActive = true };
        var vehicles = Answers.Of<IVehicleManagementService>();
        Answers.For(vehicles).Results["get_" + nameof(IVehicleManagementService.ActiveVehicle)] = vehicle;
        var tripManager = new TripManager(Answers.Of<IPIDMonitor>(), Answers.Of<IDistanceCalculator>(), new AppData(dataDirectory));
        tripManager.StartNewTrip(vehicle);
        // One finished trip is stored for the vehicle, to be tagged below.
        tripManager.CurrentTrip.TripState = TripState.Closed;
        var dialogs = Answers.Of<IDialogService>();
        // The sheet lists the tags by name: Business, Commute, Personal.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayActionSheet)] = new ActionSheetResult { SelectedButtonIndex = 1 };
        var errors = Answers.Of<IErrorService>();
        var trips = new TripCollectionViewModel(new ScanTool().UnitSystemProvider, vehicles, tripManager, dialogs, new InlineMainThread(),
            new AppData(dataDirectory), Answers.Of<WelmeBex.Utilities.Services.IAppInformationService>(), new Preferences(), errors);
        await trips.OnPageAppearingAsync();

        await trips.SelectTagCommand.ExecuteAsync(Assert.Single(trips.Models));
        // A new TripManager reads the trip from disk, which shows the tag was stored and not only
        // changed in memory.
        var stored = await new TripManager(Answers.Of<IPIDMonitor>(), Answers.Of<IDistanceCalculator>(), new AppData(dataDirectory)).GetKnownTripsForVehicleAsync(vehicle);
        Assert.Equal(TripTag.Get("Commute"), Assert.Single(stored).Tag);
        Assert.Empty(Answers.For(errors).Calls);
    }

    /// <summary>
    /// A trip event's pin shows its icon with the white of the image drawn in red; a tag is shown
    /// in its name and its own colour.
    /// </summary>
    [Fact]
    public void PinsAreDrawnInRedAndTagsInTheirColour()
    {
        var pin = new OBDFusion.Pages.Trips.PinImage();
        pin.SetValue(OBDFusion.Pages.Trips.PinImage.EventTypeProperty, TripEventType.Refuel);
        // Result blocks on the stream, since this test is synchronous.
        using var stream = ((Microsoft.Maui.Controls.StreamImageSource)pin.Source).Stream(CancellationToken.None).Result;
        var pixel = BigGustave.Png.Open(stream).GetPixel(0, 0);
        // The top-left pixel of the Refuel pin is pure red.
        Assert.Equal((255, 0, 0), (pixel.R, pixel.G, pixel.B));

        var view = new OBDFusion.Pages.Trips.TripTagView { Tag = TripTag.Get("Business") };
        var border = (Microsoft.Maui.Controls.Border)view.Content;
        Assert.Equal("Business", ((Microsoft.Maui.Controls.Label)border.Content).Text);
        // The border's background is the tag's own colour.
        Assert.Equal(TripTag.Get("Business").Color.AsMaui, border.BackgroundColor);
        // The two tags must have different colours for the colour check above to mean anything.
        Assert.NotEqual(TripTag.Get("Personal").Color, TripTag.Get("Business").Color);
    }

    /// <summary>
    /// A custom period picked in the filter while a preset one is in force lists the trips in it
    /// (the date pickers give their dates before Custom is picked).
    /// </summary>
    [Fact]
    public async Task CustomPeriodPickedOverAPresetListsItsTrips()
    {
        var filter = new TripFilter { TimePeriod = FilterDateRange.ThisWeek };
        // The dates are set before the range index, in the order the pickers give them.
        var popup = new TripFilterViewModel(filter, Answers.Of<IErrorService>()) { MinDate = DateTime.Today, MaxDate = DateTime.Today };
        // The cast relies on the popup's indexes following FilterDateRange's values.
        popup.FilterDateRangeIndex = (int)FilterDateRange.Custom;
        // OK writes the popup's choices back into the filter.
        await popup.OKCommand.ExecuteAsync(null);

        var today = new Trip { VehicleId = "7", StartTime = DateTime.Today.AddHours(12), EndTime = DateTime.Today.AddHours(13) };
        // A trip from noon to 1 pm today lies inside the custom range of today only, though the
        // filter had been set to ThisWeek.
        Assert.Same(today, Assert.Single(filter.Filter([today])));
    }

    /// <summary>
    /// The trip map, given one trip and then another, shows the route of the trip given last only.
    /// </summary>
    [Fact]
    public void TripMapShowsOnlyTheRouteOfTheTripGivenLast()
    {
        // Builds a trip with one route point at the given latitude, the longitude being fixed.
        Trip trip(double latitude) => new() { TripRoutePoints = [new() { Time = DateTime.Now, Latitude = latitude, Longitude = 2.35 }] };
        var view = new OBDFusion.Pages.Trips.TripMapView { DisplayMap = true };
        view.Trip = trip(48.85);
        view.Trip = trip(51.5);

        // Exactly one map element, a Polyline, is left, so the first trip's route was removed when
        // the second was set.
        var route = Assert.IsType<Microsoft.Maui.Controls.Maps.Polyline>(Assert.Single(view.FindByName<Microsoft.Maui.Controls.Maps.Map>("mapContentView").MapElements));
        Assert.Equal(51.5, Assert.Single(route.Geopath).Latitude);
    }
}
