namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// A vehicle that a VIN decodes to, one of those offered to choose from.
/// </summary>
public class VinDecodedVehicle
{
    public string VIN { get; set; }

    public int Year { get; set; }

    public string Make { get; set; }

    public string Model { get; set; }

    public string Option { get; set; }
}
