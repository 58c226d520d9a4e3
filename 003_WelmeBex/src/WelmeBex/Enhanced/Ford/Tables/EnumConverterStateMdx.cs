using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
/// <summary>
/// This class represents each valid 'state' within an EnumConverterMdx.
/// </summary>
public class EnumConverterStateMdx
{
#region Fields

private int _id;

private int _enumConverterId;

private string _displayName;

private int _value;

private int _enumConversionStateMdxMetaDataId;

#endregion

#region Properties

[PrimaryKey, AutoIncrement]
[Preserve(Conditional = true)]
public int Id { get; set; }

[Preserve(Conditional = true)]
public int EnumConverterId { get; set; }

/// <summary>
/// Not stored; fill it from the metadata row.
/// </summary>
[Ignore]
public string DisplayName { get; set; }

/// <summary>
/// This is the integer state value.
/// </summary>
[Preserve(Conditional = true)]
public int Value { get; set; }

/// <summary>
/// This references a separate state metadata table.
/// </summary>
[Preserve(Conditional = true)]
public int EnumConversionStateMdxMetaDataId { get; set; }

#endregion
}
}
