namespace WelmeBex.AppCore.Primitives;

/// <summary>
/// Name and VIN entered when a vehicle is added by hand; both must be supplied.
/// </summary>
public class ManuallyAddVehicleResult
{
    /// <summary>
    /// A VIN: 17 letters and digits, without I, O and Q.
    /// </summary>
    public const string VinPattern = "^[A-HJ-NPR-Z0-9]{17}$";

    private readonly string mVehicleName;
    private readonly string mVehicleVin;

    public required string VehicleName
    {
        get => mVehicleName;
        init => mVehicleName = value;
    }

    public required string VehicleVin
    {
        get => mVehicleVin;
        init => mVehicleVin = value;
    }
}
