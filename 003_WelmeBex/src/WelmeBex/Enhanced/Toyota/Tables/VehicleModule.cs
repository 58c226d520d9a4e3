/*
 * Row type for a SQLite table that links an EcuId to a VehicleId, one pair per auto-incremented Id
 * row.
 */
namespace WelmeBex.Enhanced.Toyota.Tables;

public class VehicleModule
{
    [Preserve(Conditional = true)]
    [SQLite.PrimaryKeyAttribute]
    [SQLite.AutoIncrementAttribute]
    public int Id { get; set; }

    [Preserve(Conditional = true)]
    public int EcuId { get; set; }
    [Preserve(Conditional = true)]
    public int VehicleId { get; set; }
}
