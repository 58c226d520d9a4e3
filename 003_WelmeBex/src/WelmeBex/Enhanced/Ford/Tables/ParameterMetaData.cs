/*
 * A sqlite-net row that holds Name and Description text under an auto-incremented primary key Id,
 * unlike Parameter, where both fields are Ignore.
 */
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
public class ParameterMetaData
{
#region Fields

private int _id;

private string _name;

private string _description;

#endregion

#region Properties

[PrimaryKey, AutoIncrement]
[Preserve(Conditional = true)]
public int Id { get; set; }

[Preserve(Conditional = true)]
public string Name { get; set; }

[Preserve(Conditional = true)]
public string Description { get; set; }

#endregion
}
}
