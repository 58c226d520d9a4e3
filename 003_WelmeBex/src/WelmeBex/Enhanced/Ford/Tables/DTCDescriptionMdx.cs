/*
 * A sqlite-net row that maps one description string to an auto-incremented integer primary key Id.
 */
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
public class DTCDescriptionMdx
{
#region Fields

private int _id;

private string _description;

#endregion

#region Properties

[PrimaryKey, AutoIncrement]
[Preserve(Conditional = true)]
public int Id { get; set; }

[Preserve(Conditional = true)]
public string Description { get; set; }

#endregion
}
}
