/*
 * Derives the actual air-to-fuel ratio from the oxygen sensor 1 wide-range lambda PID, scaled by
 * the fuel's stoichiometric ratio in the base class.
 */
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters;

public partial class AirToFuelRatioActualCalculatedPID : AirToFuelRatioCalculatedPID
{
    private PID lambaPid;

    internal AirToFuelRatioActualCalculatedPID()
        : base(nameof(CalculatedPIDs.AFRatioActual))
    {
        this.lambaPid = PID.SAE.OxygenSensor1LambdaWideRange;
    }

    public override PID[] GetRequiredPIDs() => new PID[] { this.lambaPid };

    protected override PIDResponse AddPIDResponseCore(PIDResponse pidResponse)
    {
        // A response of any other PID gives null.
        return pidResponse.PID == this.lambaPid ? this.AirToFuelRatio(pidResponse) : null;
    }
}
