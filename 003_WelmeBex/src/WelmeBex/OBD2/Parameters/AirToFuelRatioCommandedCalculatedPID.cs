using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// The air to fuel ratio the engine computer commands, from the commanded equivalence ratio (PID
/// 44).
/// </summary>
public class AirToFuelRatioCommandedCalculatedPID : AirToFuelRatioCalculatedPID
{
    internal AirToFuelRatioCommandedCalculatedPID()
        : base(nameof(CalculatedPIDs.AFRatioCommanded))
    {
    }

    public override PID[] GetRequiredPIDs() => new PID[] { PID.SAE.CommandEquivalenceRatio };

    protected override void Reset()
    {
    }

    protected override PIDResponse AddPIDResponseCore(PIDResponse pidResponse)
    {
        return pidResponse.PID == PID.SAE.CommandEquivalenceRatio ? this.AirToFuelRatio(pidResponse) : null;
    }
}
