/*
 * A sqlite-net row that pairs an auto-incremented Id with a DisplayName string, which the
 * enumeration converter state rows reference.
 */
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
public class EnumConversionStateMdxMetaData
{
#region Fields

private int _id;

private string _displayName;

#endregion

#region Properties

[PrimaryKey, AutoIncrement]
[Preserve(Conditional = true)]
public int Id { get; set; }

[Preserve(Conditional = true)]
public string DisplayName { get; set; }

#endregion
}
}
