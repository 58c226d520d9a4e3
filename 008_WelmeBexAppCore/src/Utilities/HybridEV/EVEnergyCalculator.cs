using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.Utilities.HybridEV;

/// <summary>
/// Integrates the traction battery's power (its last voltage times its current) over the time
/// between two current readings; a gap of more than ten seconds adds nothing.
/// </summary>
public class EVEnergyCalculator(IPIDMonitor pidMonitor) : IEVEnergyCalculator
{
    private static readonly TimeSpan MaximumGap = TimeSpan.FromSeconds(10);
    private PIDResponse lastVoltage;
    private PIDResponse lastCurrent;
    private bool isStarted;

    public double EnergyUsed { get; private set; }

    public void Start()
    {
        if (isStarted)
            return;

        isStarted = true;
        pidMonitor.NewPIDResponseArrived += PidMonitor_NewPIDResponseArrived;
    }

    private void PidMonitor_NewPIDResponseArrived(object sender, PIDResponseEventArgs e)
    {
        if (e.PIDResponse is not PIDResponse response)
            return;

        if (response.PID == PID.SAE.HybridEVBatterySystemVoltage)
        {
            lastVoltage = response;
        }
        else if (response.PID == PID.SAE.HybridEVBatterySystemCurrent && lastVoltage != null)
        {
            if (lastCurrent != null && response.Time > lastCurrent.Time && response.Time - lastCurrent.Time <= MaximumGap)
                EnergyUsed += lastVoltage.ValueMetric * (lastCurrent.ValueMetric + response.ValueMetric) / 2 * (response.Time - lastCurrent.Time).TotalHours / 1000;

            lastCurrent = response;
        }
    }
}
