/*
 * Represents one Nissan control unit. It is built from a database module whose hardware protocol
 * picks the communication protocol: 11- or 29-bit CAN at 500 kbaud, or otherwise fast-init KWP.
 * Requests go to the tool-to-ECU address and replies are matched on the ECU-to-tool address. It
 * also holds the module's vehicle links, which decide its documents, its application protocol and
 * whether a link has been selected, plus the elevated-session approval and the one-byte-header
 * switch.
 */
using WelmeBex.Enhanced.Nissan.Tables;
using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2.Enhanced.Nissan
{
	public class NissanEnhancedModule : EnhancedModule, IEnhancedModuleWithOneByteHeader
    {
        /// <summary>
        /// Starts at 0 and is replaced by the database address in the constructor.
        /// </summary>
        private EcuId ecuToToolAddress = new(0);
		private bool useOneByteHeaders = false;
		private bool userApprovedElevatedDiagnosticSession = false;
		private VehicleModule selectedVehicleModule = null;
		private VehicleModule[] vehicleModules = null;
		private bool isVehicleModuleSelectedFromVehicle = false;

		private NissanHardwareProtocol hardwareProtocol;

		internal EcuId EcuToToolAddress
		{
			get => this.ecuToToolAddress;
			set => this.ecuToToolAddress = value;
		}

		public bool UseOneByteHeader
		{
			get => this.useOneByteHeaders;
			// A true value is stored only when the reply address allows one-byte headers;
			// otherwise the flag stays false.
			set => this.useOneByteHeaders = value && this.AreOneByteHeadersSupported;
		}

		/// <summary>
		/// The address must fit one byte and end in hex digit 1. For example, 0x61 qualifies, while
		/// 0x7E9 (too large) and 0x62 (ends in 2) do not.
		/// </summary>
		public bool AreOneByteHeadersSupported => this.ecuToToolAddress.Id <= 0xFF && (this.ecuToToolAddress.Id & 0x0F) == 1;

		/// <summary>
		/// The ECM never gets its own network; a module on a K-line (DDL) is woken on its own.
		/// </summary>
		internal override bool RequiresOwnNetwork => this.Address?.Id != 0x7E0 && this.hardwareProtocol is NissanHardwareProtocol.DDL1 or NissanHardwareProtocol.DDL2;

		/// <summary>
		/// Only a module whose elevated session the user approved asks for one.
		/// </summary>
		internal override bool RequiresNonDefaultDiagnosticSession => this.UserApprovedElevatedDiagnosticSession;

		/// <summary>
		/// Requests go to the module's tool-to-ECU address and replies come from its ECU-to-tool
		/// address; the first of its vehicle links is taken until one is chosen.
		/// </summary>
		internal NissanEnhancedModule(Module databaseModule)
			: base(databaseModule.Name, databaseModule.Description, new EcuId(databaseModule.ToolToEcuAddress), databaseModule.Id.ToString(),
				new ModuleCommunicationCharacteristics
				{
					Protocol = databaseModule.HardwareProtocol switch
					{
						NissanHardwareProtocol.HSCAN_11 => CommunicationProtocol.ISO15765_4CAN_11_500,
						NissanHardwareProtocol.HSCAN_29 => CommunicationProtocol.ISO15765_4CAN_29_500,
						_ => CommunicationProtocol.ISO14230_4KWP_FAST
					},
					CAN = new CANEnhancedCommunicationCharacteristics { BaudRate = 500000 }
				})
		{
			// Replies are expected from this address, not from the request address given to the
			// base constructor.
			this.ecuToToolAddress = new EcuId(databaseModule.EcuToToolAddress);
			this.ResponseAddress = this.ecuToToolAddress;
			this.hardwareProtocol = databaseModule.HardwareProtocol;
			this.vehicleModules = databaseModule.VehicleModules;
		}

		internal bool UserApprovedElevatedDiagnosticSession
		{
			get => this.userApprovedElevatedDiagnosticSession;
			set => this.userApprovedElevatedDiagnosticSession = value;
		}

		internal VehicleModule SelectedVehicleModule
		{
			get => this.selectedVehicleModule;
			set => this.selectedVehicleModule = value;
		}

		internal VehicleModule[] VehicleModules
		{
			get => this.vehicleModules;
			set => this.vehicleModules = value;
		}

		/// <summary>
		/// Requires VehicleModules to be non-null; duplicates are kept, and callers de-duplicate.
		/// </summary>
		internal int[] DocumentIds => this.VehicleModules.Select(v => v.DocumentId).ToArray();

		/// <summary>
		/// Counts as selected when set from the vehicle, when there are no links to choose from, or
		/// when a link has been picked.
		/// </summary>
		public bool IsVehicleModuleSelected => this.IsVehicleModuleSelectedFromVehicle || this.vehicleModules == null || this.vehicleModules.Length == 0 || this.SelectedVehicleModule != null;

		internal bool IsVehicleModuleSelectedFromVehicle
		{
			get => this.isVehicleModuleSelectedFromVehicle;
			private set => this.isVehicleModuleSelectedFromVehicle = value;
		}

		internal NissanHardwareProtocol HardwareProtocol
		{
			get => this.hardwareProtocol;
			set => this.hardwareProtocol = value;
		}

		/// <summary>
		/// None when there are no links. Otherwise it is an element of the set of the links'
		/// protocols, and when every link shares one protocol it is that one.
		/// </summary>
		internal NissanApplicationProtocol ApplicationProtocol => this.vehicleModules == null || this.vehicleModules.Length == 0 ? NissanApplicationProtocol.None : this.AllApplicationProtocols.First();

		internal HashSet<NissanApplicationProtocol> AllApplicationProtocols => this.vehicleModules == null ? new HashSet<NissanApplicationProtocol>() : new HashSet<NissanApplicationProtocol>(this.vehicleModules.Select(m => m.ApplicationProtocol));
	}
}
