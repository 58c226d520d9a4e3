/*
 * Row type for a SQLite table that stores, under an auto-incremented Id, an EcuId paired with an
 * integer Exception value.
 */
namespace WelmeBex.Enhanced.Toyota.Tables;

public class ModuleException
{
    [Preserve(Conditional = true)]
    [SQLite.PrimaryKeyAttribute]
    [SQLite.AutoIncrementAttribute]
    public int Id { get; set; }

    [Preserve(Conditional = true)]
    public int EcuId { get; set; }
    [Preserve(Conditional = true)]
    public int Exception { get; set; }
}
