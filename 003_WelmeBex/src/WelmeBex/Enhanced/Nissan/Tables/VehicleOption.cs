/*
 * Maps the option name table; ResolveVehicle looks an id up here only for a nonempty option.
 */
namespace WelmeBex.Enhanced.Nissan.Tables;

using SQLite;

public class VehicleOption {
    #region Serialized Properties

    [PrimaryKey(), AutoIncrement(), Preserve(Conditional = true)]
    public int Id { get; set; }

    [Preserve(Conditional = true), Collation("NOCASE")]
    public string? Name { get; set; }

    #endregion
}
