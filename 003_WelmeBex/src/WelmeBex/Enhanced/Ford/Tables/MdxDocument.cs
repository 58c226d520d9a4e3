/*
 * A sqlite-net row that describes how one module is reached: protocol, physical and response
 * addresses, data rate, address size, connector pins, type and circuitry, plus Source text. The
 * name and description are stored only as the integer ids ModuleNameMetaDataId and
 * ModuleDescriptionMetaDataId. ModuleMdx reads Protocol, PhysicalAddress, DataRate, Name and
 * Description from whichever document it has selected.
 */
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
public class MdxDocument
{
#region Fields

private int _id;

private string _source;

private FordProtocol _protocol;

private ushort _physicalAddress;

private ushort _responseAddress;

private int _dataRate;

private int _connectorPins;

private int _addressSize;

private FordConnectorType _connectorType;

private FordConnectorCircuitry _circuitry;

private int _moduleNameMetaDataId;

private int _moduleDescriptionMetaDataId;

private string _name;

private string _description;

#endregion

#region Properties

[PrimaryKey, AutoIncrement]
[Preserve(Conditional = true)]
public int Id { get; set; }

[Preserve(Conditional = true)]
public string Source { get; set; }

[Preserve(Conditional = true)]
public FordProtocol Protocol { get; set; }

/// <summary>
/// As a ushort, this address is limited to the range 0 to 65535.
/// </summary>
[Preserve(Conditional = true)]
public ushort PhysicalAddress { get; set; }

[Preserve(Conditional = true)]
public ushort ResponseAddress { get; set; }

[Preserve(Conditional = true)]
public int DataRate { get; set; }

[Preserve(Conditional = true)]
public int ConnectorPins { get; set; }

[Preserve(Conditional = true)]
public int AddressSize { get; set; }

[Preserve(Conditional = true)]
public FordConnectorType ConnectorType { get; set; }

[Preserve(Conditional = true)]
public FordConnectorCircuitry Circuitry { get; set; }

[Preserve(Conditional = true)]
public int ModuleNameMetaDataId { get; set; }

[Preserve(Conditional = true)]
public int ModuleDescriptionMetaDataId { get; set; }

/// <summary>
/// Name is marked Ignore, so it is not stored and must be set after loading. While it is null,
/// ModuleMdx.Name throws InvalidOperationException for the selected document.
/// </summary>
[Ignore]
public string Name { get; set; }

[Ignore]
public string Description { get; set; }

#endregion
}
}
