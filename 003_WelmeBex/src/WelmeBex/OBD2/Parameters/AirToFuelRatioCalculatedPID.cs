using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters;

public abstract partial class AirToFuelRatioCalculatedPID : CalculatedPID
{
    protected AirToFuelRatioCalculatedPID(string name)
        : base(name, UnitCategory.Ratio, new UnitedBounds(new Bounds(0, 30)))
    {
    }

    /// <summary>
    /// The equivalence ratio (lambda) of the response times the fuel's stoichiometric ratio.
    /// </summary>
    protected PIDResponse AirToFuelRatio(PIDResponse lambda)
    {
        return new PIDResponse(this, lambda.Time, lambda.ValueMetric * this.StoichiometricRatio);
    }

    /// <summary>
    /// Depends on the fuel type in the shared settings, so a change of fuel type alters every
    /// ratio.
    /// </summary>
    private double StoichiometricRatio
    {
        get => settings.PowerAndTorqueSettings.VehicleFuelType.StoichiometricRatio;
    }
}
