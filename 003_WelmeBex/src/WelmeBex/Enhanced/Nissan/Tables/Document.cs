/*
 * Row type for a SQLite table that pairs an auto-incremented Id with a name and a relative path,
 * both starting as empty strings.
 */
namespace WelmeBex.Enhanced.Nissan.Tables;

public class Document
{
    [Preserve(Conditional = true)]
    [SQLite.PrimaryKeyAttribute]
    [SQLite.AutoIncrementAttribute]
    public int Id { get; set; }

    [Preserve(Conditional = true)]
    public string Name { get; set; } = string.Empty;
    [Preserve(Conditional = true)]
    public string RelativePath { get; set; } = string.Empty;
}
