using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Distance;
using WelmeBex.Utilities.Performance;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.VehicleManagement;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// The performance timers over the vehicle speed of the emulated adapter.
/// </summary>
public class PerformanceTests
{
    private sealed class Settings : IPIDMonitorInitialization, IUnitSystemProvider
    {
        public bool IsKeepAliveEnabled => false;
        public int DwellTimeMSec => 20;
        public bool SupportsDataPlayback => false;
        public UnitSystem UnitSystem => UnitSystem.Metric;
    }

    private sealed class Vehicles : VehicleManagementBase;

    /// <summary>
    /// The emulated vehicle averages 10 km/h, so the run takes about two and a half minutes.
    /// </summary>
    [Fact]
    public async Task QuarterMileIsTimedOverASimulatedRun()
    {
        var settings = new Settings();
        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        var pidMonitor = new PIDMonitor(scanTool, settings, settings);
        var timer = new QuarterMileTimer(TimeSpan.FromMilliseconds(50), pidMonitor, new DistanceCalculator(pidMonitor), new Vehicles(), null);
        var statuses = new List<PerformanceTimerStatus>();
        var eighthMile = new List<ThresholdReachedEventArgs>();
        var completed = new TaskCompletionSource<QuarterMileResults>();
        timer.PerformanceTimerStatusUpdated += (_, e) => statuses.Add(e.PerformanceTimeStatus);
        timer.DistanceThresholdReached += (_, e) => eighthMile.Add(e);
        timer.QuarterMileRunCompleted += (_, e) => completed.TrySetResult(e.Results);

        timer.Start();
        var results = await completed.Task.WaitAsync(TimeSpan.FromMinutes(4));
        await pidMonitor.StopEverything();

        Assert.Equal([PerformanceTimerStatus.Waiting, PerformanceTimerStatus.MeasuringPerformance, PerformanceTimerStatus.PerformanceComplete], statuses);
        Assert.Equal((double)QuarterMileDistance.EighthMile, Assert.Single(eighthMile).Distance);
        Assert.Equal(["EighthMile", "QuarterMile"], results.Distances.Select(distance => distance.Name));
        Assert.True(results.IsMetricResults);
        Assert.Equal([10, 20], results.Splits.Select(split => split.Speed));
        Assert.True(results.Distances[0].Time < results.Distances[1].Time);
    }
}
