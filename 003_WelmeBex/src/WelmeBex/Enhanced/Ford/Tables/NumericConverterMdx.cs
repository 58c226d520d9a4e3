using WelmeBex.Resources;
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
/// <summary>
/// Converted value is raw times Multiplier over Divisor, plus Offset, e.g. raw 200, ×1, ÷2, +(-40)
/// gives 60.
/// </summary>
public class NumericConverterMdx : ConverterMdx
{
#region Fields

private int _id;

private NumericConverterMdxDataType _dataType;

private FordUnitType _unitType;

private double _offset;

private double _multiplier;

private double _divisor;

private double? _min;

private double? _max;

#endregion

#region Properties

[PrimaryKey, AutoIncrement]
[Preserve(Conditional = true)]
public int Id { get; set; }

/// <summary>
/// The data type of the source parameter container
/// </summary>
[Preserve(Conditional = true)]
public NumericConverterMdxDataType DataType { get; set; }

/// <summary>
/// The unit type of the converted value
/// </summary>
[Preserve(Conditional = true)]
public FordUnitType UnitType { get; set; }

/// <summary>
/// Added after container value has been integrated with Divisor and Multiplier
/// </summary>
[Preserve(Conditional = true)]
public double Offset { get; set; }

/// <summary>
/// Integrated with the container value but does not yield to Offset (added after this value has been processed)
/// </summary>
[Preserve(Conditional = true)]
public double Multiplier { get; set; }

/// <summary>
/// Divisor is integrated with the container value
/// </summary>
[Preserve(Conditional = true)]
public double Divisor { get; set; }

/// <summary>
/// Specifies the minimum acceptable value on the final converted data
/// </summary>
[Preserve(Conditional = true)]
public double? Min { get; set; }

/// <summary>
/// Specifies the maximum acceptable value on the final converted data
/// </summary>
[Preserve(Conditional = true)]
public double? Max { get; set; }

/// <summary>
/// Range checks apply only when both bounds are set; one bound alone is ignored here.
/// </summary>
[Ignore]
internal bool HasMinAndMax => Min.HasValue && Max.HasValue;

#endregion
}
}
