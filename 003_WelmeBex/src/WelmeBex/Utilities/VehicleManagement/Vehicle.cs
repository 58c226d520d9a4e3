namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// A vehicle profile of the user's.
/// </summary>
public partial class Vehicle
{
    public int Id { get; set; }

    public string Name { get; set; }
}
