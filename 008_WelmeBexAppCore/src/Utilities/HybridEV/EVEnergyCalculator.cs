using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.Utilities.HybridEV;

/// <summary>
/// Integrates the traction battery's power (its last voltage times its current, in kilowatts)
/// over the time between two current readings.
/// </summary>
public class EVEnergyCalculator(IPIDMonitor pidMonitor) : PIDRateIntegrator(pidMonitor, PID.SAE.HybridEVBatterySystemCurrent), IEVEnergyCalculator
{
    private double lastVoltage;

    public double EnergyUsed => Total;

    protected override double RateOf(PIDResponse current) => lastVoltage * current.ValueMetric / 1000;

    protected override void OnResponse(PIDResponse response)
    {
        if (response.PID == PID.SAE.HybridEVBatterySystemVoltage)
            lastVoltage = response.ValueMetric;
    }
}
