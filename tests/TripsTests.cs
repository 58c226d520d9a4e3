using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Distance;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.TripManagement;
using WelmeBex.Utilities.VehicleManagement;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// Recording a trip over the emulated adapter, keeping it in the trips database, listing,
/// filtering and adding up trips.
/// </summary>
public class TripsTests : IDisposable
{
    private readonly string dataDirectory = Directory.CreateTempSubdirectory("welmebex-trips-").FullName;

    public void Dispose() => Directory.Delete(dataDirectory, true);

    private sealed class AppData(string directory) : BaseDirectoryService
    {
        public override string AppDataDirectory => directory;
    }

    private sealed class Settings : IPIDMonitorInitialization, IUnitSystemProvider
    {
        public bool IsKeepAliveEnabled => false;
        public int DwellTimeMSec => 20;
        public bool SupportsDataPlayback => false;
        public UnitSystem UnitSystem => UnitSystem.Metric;
    }

    [Fact]
    public async Task TripIsRecordedStoredAndListedWithItsStatistics()
    {
        var settings = new Settings();
        var appData = new AppData(dataDirectory);
        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        var pidMonitor = new PIDMonitor(scanTool, settings, settings);
        var tripManager = new TripManager(pidMonitor, new DistanceCalculator(pidMonitor), appData);
        var vehicle = new Vehicle { Id = "7", Name = "Test car" };
        var frames = 0;
        var recorded = new TaskCompletionSource();
        pidMonitor.PIDFrameCompleted += (_, _) => { if (++frames == 40) recorded.TrySetResult(); };

        tripManager.StartNewTrip(vehicle);
        tripManager.CreateEvent();
        await recorded.Task.WaitAsync(TimeSpan.FromSeconds(30));
        tripManager.CurrentTrip!.TripState = TripState.Closed;
        await pidMonitor.StopEverything();

        Assert.Null(tripManager.CurrentTrip);
        var trip = Assert.Single(await new TripManager(pidMonitor, new DistanceCalculator(pidMonitor), appData).GetKnownTripsForVehicleAsync(vehicle));
        Assert.False(trip.IsEmpty);
        Assert.True(trip.Duration > TimeSpan.Zero);
        // The emulated speed swings between 0 and 20 km/h.
        Assert.InRange(trip.MaximumSpeed, 1, 20);
        Assert.InRange(trip.AverageSpeed, 0.1, 20);
        Assert.Equal([TripEventType.TripStart, TripEventType.Event, TripEventType.TripEnd],
            (await trip.GetEventsAsync(new HashSet<TripEventType>(Enum.GetValues<TripEventType>()))).Select(e => e.EventType));

        var statistics = await tripManager.CalculateStatisticsbyTripsAsync([trip]);
        Assert.Equal(1, statistics.NumberOfTrips);
        Assert.Equal(trip.Distance, statistics.TotalDistance);
        Assert.Equal(trip.StartTime, statistics.TripStartTime);
        Assert.Equal(trip.Id, Assert.Single(Assert.Single(tripManager.CalculateStatistics().TripGroups).Trips, t => t.Vehicle.Id == vehicle.Id).Id);
    }
}
