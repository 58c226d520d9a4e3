using WelmeBex.Enhanced.Nissan.Tables;
using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2.Enhanced.Nissan
{
	/// <summary>
	/// A Nissan module that can use one-byte headers and may have several candidate vehicle
	/// modules.
	/// </summary>
	public class NissanEnhancedModule : EnhancedModule, IEnhancedModuleWithOneByteHeader
    {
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

		/// <summary>
		/// Stays false unless one-byte headers are supported, whatever value is assigned.
		/// </summary>
		public bool UseOneByteHeader
		{
			get => this.useOneByteHeaders;
			set => this.useOneByteHeaders = value && this.AreOneByteHeadersSupported;
		}

		/// <summary>
		/// Needs a one-byte ECU-to-tool address whose low nibble is 1.
		/// </summary>
		public bool AreOneByteHeadersSupported => this.ecuToToolAddress.HasOneByteAddress && this.ecuToToolAddress.LowNibble == 1;

		/// <summary>
		/// The ECM never gets its own network. A module with no request header gets one only when
		/// it is on 11-bit CAN and is not OBD compatible or does not use the pipe.
		/// </summary>
		internal override bool RequiresOwnNetwork => this.RequestHeader != EcuId.ECM && (this.RequestHeader != EcuId.None || this.Channel == Channel.Can11) && (this.RequestHeader != EcuId.None || this.Channel != Channel.Can11 || !this.IsNetworkObdCompatible || !this.UsesPipe);

		/// <summary>
		/// Bits 0x18000 are cleared from the request identifier before it is treated as a channel
		/// for the database lookup.
		/// </summary>
		internal override bool RequiresNonDefaultDiagnosticSession => this.UserApprovedElevatedDiagnosticSession || this.database.IsModuleRequiringNonDefaultDiagnosticSession((Channel)(this.RequestIdentifier.Value & ~0x18000), this.RequestHeader, this.NeedsElevatedSession);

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
		/// Throws when VehicleModules is null.
		/// </summary>
		internal int[] DocumentIds => this.VehicleModules.Select(v => v.DocumentID).ToArray();

		/// <summary>
		/// True when there is nothing to choose from, so an empty or null list never blocks
		/// selection.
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
		/// None when there are no vehicle modules; otherwise the first protocol in the HashSet,
		/// whose order is not guaranteed when there are several.
		/// </summary>
		internal NissanApplicationProtocol ApplicationProtocol => this.vehicleModules == null || this.vehicleModules.Length == 0 ? NissanApplicationProtocol.None : this.AllApplicationProtocols.First();

		internal HashSet<NissanApplicationProtocol> AllApplicationProtocols => this.vehicleModules == null ? new HashSet<NissanApplicationProtocol>() : new HashSet<NissanApplicationProtocol>(this.vehicleModules.Select(m => m.ApplicationProtocol));
	}
}
