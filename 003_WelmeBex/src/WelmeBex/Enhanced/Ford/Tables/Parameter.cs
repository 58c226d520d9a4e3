/*
 * A sqlite-net row that describes one module value: module name, protocol, a 16-bit Address, a bit
 * Mask, Size, Shift, a Signed flag and a ConverterId. Name and Description are marked Ignore, so
 * they are not columns and must be filled in after loading. Mode and the two grouping codes are
 * computed from stored fields and are not saved either.
 */
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
public class Parameter
{
#region Fields

private int _id;

private int _vehicleBuildId;

private int _parameterMetaDataId;

private string _moduleName;

private FordProtocol _protocol;

private long _mask;

private ushort _address;

private int _converterId;

private int _size;

private int _shift;

private bool _signed;

private string _uniqueId;

private string _name;

private string _description;

#endregion

#region Properties

[PrimaryKey, AutoIncrement]
[Preserve(Conditional = true)]
public int Id { get; set; }

[Preserve(Conditional = true)]
public int VehicleBuildId { get; set; }

[Preserve(Conditional = true)]
public int ParameterMetaDataId { get; set; }

[Preserve(Conditional = true)]
public string ModuleName { get; set; }

[Preserve(Conditional = true)]
public FordProtocol Protocol { get; set; }

[Preserve(Conditional = true)]
public long Mask { get; set; }

[Preserve(Conditional = true)]
public ushort Address { get; set; }

[Preserve(Conditional = true)]
public int ConverterId { get; set; }

[Preserve(Conditional = true)]
public int Size { get; set; }

[Preserve(Conditional = true)]
public int Shift { get; set; }

[Preserve(Conditional = true)]
public bool Signed { get; set; }

[Preserve(Conditional = true)]
public string UniqueId { get; set; }

[Ignore]
public string Name { get; set; }

[Ignore]
public string Description { get; set; }

/// <summary>
/// Mode is the high byte of Address. For example, 0x2201 &gt;&gt; 8 gives 0x22, which is 34.
/// </summary>
[Ignore]
public byte Mode => (byte)(Address >> 8);

/// <summary>
/// The protocol enum and Mode are both interpolated, with Mode written in decimal. Address 0x2201
/// on module X gives "&lt;Protocol&gt;_X_34".
/// </summary>
[Ignore]
internal string GroupingCode => $"{Protocol}_{ModuleName}_{Mode}";

/// <summary>
/// Adds the low byte in decimal, so Address 0x2201 gives "&lt;Protocol&gt;_X_34_1". Only parameters
/// that share protocol, module and both address bytes get the same code.
/// </summary>
[Ignore]
internal string DataGroupingCode => $"{GroupingCode}_{(Address & 0x00FF)}";

#endregion
}
}
