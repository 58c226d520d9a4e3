namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// A vehicle that a VIN may decode to, one of those the user picks from.
/// </summary>
public class VinDecodedVehicle
{
}
