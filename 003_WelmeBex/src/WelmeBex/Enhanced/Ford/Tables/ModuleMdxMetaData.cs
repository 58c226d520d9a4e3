/*
 * A sqlite-net row that maps an auto-incremented integer primary key Id to a Name string.
 */
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
public class ModuleMdxMetaData
{
#region Fields

private int _id;

private string _name;

#endregion

#region Properties

[PrimaryKey, AutoIncrement]
[Preserve(Conditional = true)]
public int Id { get; set; }

[Preserve(Conditional = true)]
public string Name { get; set; }

#endregion
}
}
