using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Utilities.Fuel;

/// <summary>
/// Integrates the engine fuel rate (litres an hour) over the time between two of its readings.
/// </summary>
public class FuelCalculator(IPIDMonitor pidMonitor) : PIDRateIntegrator(pidMonitor, PID.SAE.EngineFuelRate), IFuelCalculator
{
    public double FuelUsed => Total;
}
