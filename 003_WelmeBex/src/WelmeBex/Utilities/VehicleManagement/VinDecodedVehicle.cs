namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// A vehicle that a VIN may stand for, as the user picks one to make a profile of.
/// </summary>
public class VinDecodedVehicle
{
    public string VIN { get; set; }

    public int Year { get; set; }

    public string Make { get; set; }

    public string Model { get; set; }

    public string Option { get; set; }

    public override string ToString() => $"{Year} {Make} {Model} {Option}".Trim();
}
