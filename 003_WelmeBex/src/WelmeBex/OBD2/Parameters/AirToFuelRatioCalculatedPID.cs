using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters;

public abstract class AirToFuelRatioCalculatedPID : CalculatedPID
{
    /// <summary>
    /// Depends on the fuel type in the shared settings, so a change of fuel type alters every
    /// ratio.
    /// </summary>
    private double StoichiometricRatio
    {
        get => DataProvider.Settings.PowerAndTorqueSettings.VehicleFuelType.StoichiometricRatio;
    }
}
