using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.Utilities.Fuel;

/// <summary>
/// Integrates the engine fuel rate (litres an hour) over the time between two of its readings; a
/// gap of more than ten seconds adds nothing.
/// </summary>
public class FuelCalculator(IPIDMonitor pidMonitor) : IFuelCalculator
{
    private static readonly TimeSpan MaximumGap = TimeSpan.FromSeconds(10);
    private PIDResponse lastRate;
    private bool isStarted;

    public double FuelUsed { get; private set; }

    public void Start()
    {
        if (isStarted)
            return;

        isStarted = true;
        pidMonitor.NewPIDResponseArrived += PidMonitor_NewPIDResponseArrived;
    }

    private void PidMonitor_NewPIDResponseArrived(object sender, PIDResponseEventArgs e)
    {
        if (e.PIDResponse is not PIDResponse rate || rate.PID != PID.SAE.EngineFuelRate)
            return;

        if (lastRate != null && rate.Time > lastRate.Time && rate.Time - lastRate.Time <= MaximumGap)
            FuelUsed += (lastRate.ValueMetric + rate.ValueMetric) / 2 * (rate.Time - lastRate.Time).TotalHours;

        lastRate = rate;
    }
}
