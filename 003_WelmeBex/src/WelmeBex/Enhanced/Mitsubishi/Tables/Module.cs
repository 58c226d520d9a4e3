/*
 * A runtime view of one module, not a table. It joins a DataDocumentModule row, a vehicle year and
 * a VehicleDataDocument. It forwards the addresses from the module row, and the protocols, baud
 * rate and bus from the captured data document.
 */
using WelmeBex.Enhanced.Mitsubishi.Utilities;

namespace WelmeBex.Enhanced.Mitsubishi.Tables;

public class Module
{
	private readonly DataDocumentModule dataDocumentModule;
	private readonly int vehicleYear;
	private readonly VehicleDataDocument vehicleDataDocument;

	private int groupNumber;

	internal Module(DataDocumentModule dataDocumentModule, int vehicleYear, VehicleDataDocument vehicleDataDocument)
	{
		this.dataDocumentModule = dataDocumentModule;
		this.vehicleYear = vehicleYear;
		this.vehicleDataDocument = vehicleDataDocument;
		// DataDocument, Name and Description are copied once here, so later changes to these
		// properties on the VehicleDataDocument do not show through. A null vehicleDataDocument
		// throws at this point.
		DataDocument = vehicleDataDocument.DataDocument;
		Name = vehicleDataDocument.ModuleName;
		Description = vehicleDataDocument.ModuleDescription;
	}

	private DataDocumentModule DataDocumentModule => dataDocumentModule;

	internal int VehicleYear => vehicleYear;

	public DataDocument DataDocument
	{
		get;
	}

	public VehicleDataDocument VehicleDataDocument => vehicleDataDocument;

	public string Name
	{
		get;
	}

	public string Description
	{
		get;
	}

	public ushort ToolToEcuAddress => DataDocumentModule.ToolToEcuAddress;

	public ushort EcuToToolAddress => DataDocumentModule.EcuToToolAddress;

	public MitsubishiHardwareProtocol HardwareProtocol => DataDocument.HardwareProtocol;

	public MitsubishiApplicationProtocol EnhancedApplicationProtocol => DataDocument.EnhancedApplicationProtocol;

	public MitsubishiBusBaudrate BaudRate => DataDocument.BaudRate;

	public MitsubishiBus Bus => DataDocument.Bus;

	/// <summary>
	/// Only this assembly can set it, and it reads 0 until it does.
	/// </summary>
	public int GroupNumber
	{
		get;
		internal set;
	}
}
