using SQLite;

namespace WelmeBex.Utilities.VehicleManagement;

/// <summary>
/// A vehicle profile the user keeps, one row of the vehicles database.
/// </summary>
[Table("Vehicles")]
public class Vehicle
{
    /// <summary>
    /// The profile's id, made when the profile is added.
    /// </summary>
    [PrimaryKey]
    public string Id { get; set; }

    public string Name { get; set; }

    public string VIN { get; set; }

    public int Year { get; set; }

    public string Make { get; set; }

    public string Model { get; set; }

    public string Option { get; set; }

    /// <summary>
    /// Set on the one profile that is in use.
    /// </summary>
    public bool IsActive { get; set; }

    /// <summary>
    /// The profile as the user reads it: its name, else year, make and model.
    /// </summary>
    [Ignore]
    public string Description => string.IsNullOrWhiteSpace(Name) ? $"{Year} {Make} {Model}".Trim() : Name;

    public override string ToString() => Description;
}
