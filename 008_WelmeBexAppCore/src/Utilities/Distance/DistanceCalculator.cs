using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.Utilities.Distance;

/// <summary>
/// Integrates the vehicle speed over the time between two of its readings; a gap of more than ten
/// seconds (the speed not being read) adds nothing.
/// </summary>
public class DistanceCalculator(IPIDMonitor pidMonitor) : IDistanceCalculator
{
    private static readonly TimeSpan MaximumGap = TimeSpan.FromSeconds(10);
    private PIDResponse lastSpeed;
    private bool isStarted;

    public double Distance { get; private set; }

    public void Start()
    {
        if (isStarted)
            return;

        isStarted = true;
        TripMeter.Odometer = () => Distance;
        pidMonitor.NewPIDResponseArrived += PidMonitor_NewPIDResponseArrived;
    }

    private void PidMonitor_NewPIDResponseArrived(object sender, PIDResponseEventArgs e)
    {
        if (e.PIDResponse is not PIDResponse speed || speed.PID != PID.SAE.VehicleSpeed)
            return;

        if (lastSpeed != null && speed.Time > lastSpeed.Time && speed.Time - lastSpeed.Time <= MaximumGap)
            Distance += (lastSpeed.ValueMetric + speed.ValueMetric) / 2 * (speed.Time - lastSpeed.Time).TotalHours;

        lastSpeed = speed;
    }
}
