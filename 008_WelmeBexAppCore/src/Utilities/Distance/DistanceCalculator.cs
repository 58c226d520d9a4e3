using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Utilities.Distance;

/// <summary>
/// Integrates the vehicle speed over the time between two of its readings; a gap of more than ten
/// seconds (the speed not being read) adds nothing.
/// </summary>
public class DistanceCalculator : PIDRateIntegrator, IDistanceCalculator
{
    /// <summary>
    /// The trip meters count on this distance.
    /// </summary>
    public DistanceCalculator(IPIDMonitor pidMonitor) : base(pidMonitor, PID.SAE.VehicleSpeed) => TripMeter.Odometer = () => Distance;

    public double Distance => Total;
}
