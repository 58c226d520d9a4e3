/*
 * Maps the vehicle table and the make and model name tables its ids point to. A Vehicle row ties a
 * year to make, model and option ids. ResolveVehicle finds those ids by name, and the name columns
 * use NOCASE collation.
 */
namespace WelmeBex.Enhanced.Nissan.Tables;

using SQLite;

public class Vehicle {
    #region Serialized Table Properties

    [PrimaryKey(), AutoIncrement(), Preserve(Conditional = true)]
    public int Id { get; set; }

    [Preserve(Conditional = true)]
    public int Year { get; set; }

    [Preserve(Conditional = true)]
    public int MakeId { get; set; }

    [Preserve(Conditional = true)]
    public int ModelId { get; set; }

    /// <summary>
    /// GetVehicleRows filters on this only when the resolved option id is nonzero, so one resolved
    /// vehicle can match several rows that differ only here.
    /// </summary>
    [Preserve(Conditional = true)]
    public int OptionId { get; set; }

    #endregion
}

public class VehicleMake {
    #region Serialized Table Properties

    [PrimaryKey(), AutoIncrement(), Preserve(Conditional = true)]
    public int Id { get; set; }

    [Preserve(Conditional = true), Collation("NOCASE")]
    public string? Name { get; set; }

    #endregion
}

public class VehicleModel {
    #region Serialized Table Properties

    [PrimaryKey(), AutoIncrement(), Preserve(Conditional = true)]
    public int Id { get; set; }

    [Preserve(Conditional = true), Collation("NOCASE")]
    public string? Name { get; set; }

    #endregion
}
