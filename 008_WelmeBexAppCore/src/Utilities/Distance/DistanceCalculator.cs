using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Utilities.Distance;

/// <summary>
/// Integrates the vehicle speed over the time between two of its readings; a gap of more than ten
/// seconds (the speed not being read) adds nothing.
/// </summary>
public class DistanceCalculator(IPIDMonitor pidMonitor) : PIDRateIntegrator(pidMonitor, PID.SAE.VehicleSpeed), IDistanceCalculator
{
    public double Distance => Total;
}
