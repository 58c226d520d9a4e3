using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
/// <summary>
/// Maps a listed year, make and model to the make and model to use instead.
/// </summary>
public class VehicleAlias
{
#region Fields

private int _id;

private int _year;

private string _make;

private string _model;

private string _aliasMake;

private string _aliasModel;

#endregion

#region Properties

/// <summary>
/// Auto-incrementing int
/// </summary>
[PrimaryKey, AutoIncrement]
[Preserve(Conditional = true)]
public int Id { get; set; }

/// <summary>
/// Vehicle year
/// </summary>
[Preserve(Conditional = true)]
public int Year { get; set; }

/// <summary>
/// Vehicle make
/// </summary>
[Collation("NOCASE")]
[Preserve(Conditional = true)]
public string Make { get; set; }

/// <summary>
/// Vehicle model
/// </summary>
[Collation("NOCASE")]
[Preserve(Conditional = true)]
public string Model { get; set; }

/// <summary>
/// Actual make of vehicle
/// </summary>
[Collation("NOCASE")]
[Preserve(Conditional = true)]
public string AliasMake { get; set; }

/// <summary>
/// Actual model of vehicle
/// </summary>
[Collation("NOCASE")]
[Preserve(Conditional = true)]
public string AliasModel { get; set; }

#endregion
}
}
