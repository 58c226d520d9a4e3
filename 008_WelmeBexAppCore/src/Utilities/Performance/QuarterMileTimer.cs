/*
 * Extends the delta-speed timer to time a quarter mile. At each standstill it notes the distance
 * calculator's reading and drops any results. On each speed read during the run it builds the
 * results on first use, adds speed splits and converts the distance covered to feet. Each marker
 * is recorded once, and reaching the quarter mile ends the run and hands over the results. Any
 * exception is logged and aborts the run.
 */
using WelmeBex.Core.Extensions;
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities.Distance;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Utilities.Performance;

/// <summary>
/// The distance markers of a run, in feet.
/// </summary>
public enum QuarterMileDistance
{
    EighthMile = 660,
    QuarterMile = 1320,
    HalfMile = 2640,
}

/// <summary>
/// Times a quarter mile from a standstill: the distance comes from the distance calculator, the
/// eighth mile is announced on the way, the time of each 10 mph (or km/h) reached is kept as a
/// split, and at the quarter mile the run ends with its results.
/// </summary>
public class QuarterMileTimer : DeltaSpeedTimer
{
    private const double FeetPerKilometre = 3280.84;
    private const int SplitStep = 10;
    private readonly IDistanceCalculator distanceCalculator;
    private readonly IVehicleManagementBase vehicleManagementService;
    private readonly IErrorService errorService;
    private double startDistance;
    private QuarterMileResults results;

    public QuarterMileTimer(TimeSpan updateInterval, IPIDMonitor pidMonitor, IDistanceCalculator distanceCalculator,
        IVehicleManagementBase vehicleManagementService, IErrorService errorService)
        : base(updateInterval, pidMonitor)
    {
        this.distanceCalculator = distanceCalculator;
        this.vehicleManagementService = vehicleManagementService;
        this.errorService = errorService;
        // The calculator is started here, so the distance is already counting when the first
        // standstill is noted.
        distanceCalculator.Start();
    }

    public event EventHandler<ThresholdReachedEventArgs> DistanceThresholdReached;

    public event EventHandler<QuarterMileRunCompletedEventArgs> QuarterMileRunCompleted;

    protected override void OnStandstill()
    {
        startDistance = distanceCalculator.Distance;
        // The run starts at the last standstill, so results begun before it are dropped and
        // rebuilt with the right start.
        results = null;
    }

    protected override void OnRunSpeedRead(PIDResponse speed, DateTime runStart, double elapsedSeconds)
    {
        try
        {
            // The results are metric unless the speed unit is English, which includes when the
            // response has no unit system.
            results ??= new QuarterMileResults
            {
                Created = runStart,
                VehicleId = vehicleManagementService.ActiveVehicle?.Id,
                IsMetricResults = speed.UnitSystem?.IsEnglish(UnitGroups.Speed) != true,
                LengthOfRun = QuarterMileRunLength.QuarterMile,
            };

            // One split at most is added per reading: with two splits kept the next is 30, and a
            // jump from 25 to 45 adds 30 now and 40 on the next reading still at or above 40.
            var nextSplit = (results.Splits.Count + 1) * SplitStep;
            if (speed.Value >= nextSplit)
                results.Splits.Add(new QuarterMileSplit { Speed = nextSplit, Time = elapsedSeconds });

            // The calculator's distance is taken as kilometres: 0.2 km × 3280.84 gives 656.2 ft,
            // just short of the 660 ft eighth mile.
            var feet = (distanceCalculator.Distance - startDistance) * FeetPerKilometre;
            foreach (var marker in new[] { QuarterMileDistance.EighthMile, QuarterMileDistance.QuarterMile })
            {
                if (feet < (double)marker || results.Distances.Any(distance => distance.Name == marker.ToXmlString()))
                    continue;

                results.Distances.Add(new QuarterMileDistanceResult
                {
                    Name = marker.ToXmlString(),
                    Time = elapsedSeconds,
                    StartDateTime = runStart,
                    EndDateTime = speed.Time,
                });

                DistanceThresholdReached?.Invoke(this, new ThresholdReachedEventArgs(elapsedSeconds, (double)marker));
                if (marker != QuarterMileDistance.QuarterMile)
                    continue;

                // Ending leaves the measuring status, so the base class skips its finish-speed
                // announcement for this reading and ignores later readings.
                End(elapsedSeconds);
                QuarterMileRunCompleted?.Invoke(this, new QuarterMileRunCompletedEventArgs(results));
            }
        }
        catch (Exception ex)
        {
            errorService.LogError(ex, nameof(QuarterMileTimer));
            // The run is aborted with the exception, so its completion is reported as
            // unsuccessful.
            Abort(ex);
        }
    }
}

public class QuarterMileRunCompletedEventArgs(QuarterMileResults results) : EventArgs
{
    public QuarterMileResults Results { get; } = results;
}
