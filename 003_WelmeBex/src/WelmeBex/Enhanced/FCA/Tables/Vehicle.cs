/*
 * Row type for a SQLite table keyed by an auto-incremented Id, holding a year, three integer ids
 * and a body style that starts empty rather than null.
 */
namespace WelmeBex.Enhanced.FCA.Tables;

public class Vehicle
{
    [Preserve(Conditional = true)]
    [SQLite.PrimaryKeyAttribute]
    [SQLite.AutoIncrementAttribute]
    public int Id { get; set; }

    [Preserve(Conditional = true)]
    public int Year { get; set; }
    [Preserve(Conditional = true)]
    public int MakeId { get; set; }
    [Preserve(Conditional = true)]
    public int ModelId { get; set; }
    [Preserve(Conditional = true)]
    public int OptionId { get; set; }
    [Preserve(Conditional = true)]
    public string BodyStyle { get; set; } = string.Empty;
}
