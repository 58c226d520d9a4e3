/*
 * Row type for a SQLite table with an auto-incremented Id and a Name whose NOCASE collation makes
 * comparisons case-insensitive.
 */
namespace WelmeBex.Enhanced.FCA.Tables;

public class VehicleOption
{
    [Preserve(Conditional = true)]
    [SQLite.PrimaryKeyAttribute]
    [SQLite.AutoIncrementAttribute]
    public int Id { get; set; }

    [Preserve(Conditional = true)]
    [SQLite.Collation("NOCASE")]
    public string Name { get; set; } = string.Empty;
}
