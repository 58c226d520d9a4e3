using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Utilities.Distance;

/// <summary>
/// Integrates the vehicle speed over the time between two of its readings; a gap of more than ten
/// seconds (the speed not being read) adds nothing.
/// </summary>
public class DistanceCalculator : PIDRateIntegrator, IDistanceCalculator
{
    private const string OdometerKey = "TripMeter.Odometer";

    /// <summary>
    /// The distance of the app's earlier runs, kept in the preferences.
    /// </summary>
    private readonly double earlierRuns = Microsoft.Maui.Storage.Preferences.Default.Get(OdometerKey, 0.0);

    /// <summary>
    /// This run's distance last kept: a frame that drove no further writes nothing.
    /// </summary>
    private double kept;

    /// <summary>
    /// The trip meters count on this distance, after that of the earlier runs; it is kept as each
    /// frame of values read completes, when it has changed.
    /// </summary>
    public DistanceCalculator(IPIDMonitor pidMonitor) : base(pidMonitor, PID.SAE.VehicleSpeed)
    {
        (TripMeter.Odometer, TripMeter.OdometerAtStartup) = (() => earlierRuns + Distance, earlierRuns);
        pidMonitor.PIDFrameCompleted += (_, _) =>
        {
            if (Distance != kept)
                Microsoft.Maui.Storage.Preferences.Default.Set(OdometerKey, earlierRuns + (kept = Distance));
        };
    }

    public double Distance => Total;
}
