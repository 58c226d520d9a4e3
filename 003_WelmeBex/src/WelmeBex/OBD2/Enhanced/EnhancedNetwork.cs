using WelmeBex.Enhanced.Common;
using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Responses;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Enhanced
{
	/// <summary>
	/// A group of modules that share one grouping code and one OBD protocol, so they are reached
	/// over the same connection.
	/// </summary>
	public class EnhancedNetwork : IComparable<EnhancedNetwork>
	{
		private readonly EnhancedDiagnosticProvider diagnosticProvider;
		private readonly Vehicle vehicle;
		private int networkIndex = -1;
		private readonly string groupingCode;
		private readonly List<EnhancedModule> modules;
		private readonly EnhancedDiagnostic enhancedDiagnostic;

		public EnhancedNetwork()
		{
			this.modules = new List<EnhancedModule>();
		}

		/// <summary>
		/// The network's protocol, bus and timing come from its first module, which it shares with
		/// the others.
		/// </summary>
		internal EnhancedNetwork(EnhancedDiagnosticProvider diagnosticProvider, Vehicle vehicle, string groupingCode, List<EnhancedModule> modules, EnhancedDiagnostic enhancedDiagnostic)
		{
			this.diagnosticProvider = diagnosticProvider;
			this.vehicle = vehicle;
			this.groupingCode = groupingCode;
			this.modules = modules;
			this.enhancedDiagnostic = enhancedDiagnostic;
			var characteristics = modules[0].Characteristics;
			this.OBDProtocol = modules[0].Protocol;
			this.CANBusPins = characteristics?.CAN?.CANBusPins ?? CANBusPins.None;
			this.CANBaudRate = characteristics?.CAN?.BaudRate;
			this.ToolAddress = characteristics?.ToolAddress ?? 0xF1;
			this.MessageTimeoutMsec = characteristics?.MessageTimeoutMsec ?? 0;
			this.RequiresNonDefaultDiagnosticSession = modules.Any(m => m.RequiresNonDefaultDiagnosticSession);
		}

		public int CompareTo(EnhancedNetwork other) => other == null ? 1 : string.CompareOrdinal(this.GroupingCode, other.GroupingCode);

		/// <summary>
		/// Opens the network's channel on the scan tool's adapter. A provider whose licence does
		/// not cover this interface is refused.
		/// </summary>
		internal void Open(ScanTool scanTool)
		{
			var restriction = this.diagnosticProvider.InterfaceLicenseRestriction;
			if (restriction != null && !restriction.IsLicensed(scanTool))
			{
				throw new ConnectionFailureException(scanTool.Settings.InterfaceCommunicationType, ConnectionFailureReason.NotLicensedForThisFeature, restriction.LicenseRestrictedResolution);
			}

			if (scanTool.Communicator == null || !scanTool.Communicator.IsConnected)
			{
				throw new InvalidOperationException("Connect before reading from the vehicle.");
			}

			if (this.Channel == null || !this.Channel.IsOpen)
			{
				this.Channel = scanTool.Communicator.OpenChannel(new ChannelConfiguration { Protocol = this.OBDProtocol, ToolAddress = this.ToolAddress, CAN = this.CANCharacteristics });
			}
		}

		/// <summary>
		/// Reads a parameter of one of the network's modules: the module's reply to the PID's request,
		/// converted; null when the module gives no positive reply.
		/// </summary>
		public PIDResult ReadParameter(ScanTool scanTool, EnhancedPID pid)
		{
			this.Open(scanTool);
			var reply = this.diagnosticProvider.Request(scanTool, this.Channel, pid.Module, pid.VehicleMessagePayload);
			return pid.Convert(reply, DateTime.Now, UnitSystem.Metric);
		}

		/// <summary>
		/// Clears the codes of one of the network's modules; true when the module confirms it.
		/// </summary>
		public bool ClearTroubleCodes(ScanTool scanTool, EnhancedModule module)
		{
			this.Open(scanTool);
			return this.diagnosticProvider.Request(scanTool, this.Channel, module, this.diagnosticProvider.GetClearCodesMessage(this.Channel, module).Payload) != null;
		}

		public bool RequiresNonDefaultDiagnosticSession { get; }

		internal int NetworkIndex
		{
			get => this.networkIndex;
			// Each assignment rewrites every module id as id * 10 + index, so set this only once:
			// id 7 with index 3 becomes 73, and a second set to 3 gives 733.
			set
			{
				this.networkIndex = value;

				if (this.modules == null)
				{
					return;
				}

				foreach (EnhancedModule module in this.modules)
				{
					module.ModuleId *= 10;
					module.ModuleId += value;
				}
			}
		}

        public string GroupingCode => this.groupingCode;

		public CommunicationProtocol OBDProtocol { get; }

		internal CANBusPins CANBusPins { get; }

		public EnhancedNetworkType NetworkType => this.CANBusPins == CANBusPins.Pins_3_11 ? EnhancedNetworkType.Medium : EnhancedNetworkType.High;

		internal int? CANBaudRate { get; }

		/// <summary>
		/// The network's CAN pins and baud rate, 500 kbaud when none is known; a new instance is
		/// built on every read.
		/// </summary>
		private CANEnhancedCommunicationCharacteristics CANCharacteristics => new()
		{
			CANBusPins = this.CANBusPins,
			BaudRate = this.CANBaudRate ?? 500000
		};

		/// <summary>
		/// KWP fast init needs no 5-baud initialisation; a new instance is built on every read.
		/// </summary>
		internal ISOCommunicationCharacteristics ISOCharacteristics => new()
		{
			DoesNotRequireInitialization = this.OBDProtocol == CommunicationProtocol.ISO14230_4KWP_FAST
		};

		internal byte ToolAddress { get; }

		internal int MessageTimeoutMsec { get; }

		public string SpecialAdapterRequirements { get; }

		public List<EnhancedModule> Modules => this.modules;

		/// <summary>
		/// The module at the engine's OBD address on CAN.
		/// </summary>
		internal EnhancedModule EngineModule => this.modules.Find(m => m.Address?.Id == 0x7E0);

		internal bool IncludesEngineModule => this.EngineModule != null;

		/// <summary>
		/// True only for the CAN protocols listed here.
		/// </summary>
		internal bool UsesLegislatedProtocol => this.OBDProtocol is CommunicationProtocol.ISO15765_4CAN_11_500 or CommunicationProtocol.ISO15765_4CAN_29_500;

		/// <summary>
		/// OBD-II requests reach the engine module on a legislated protocol.
		/// </summary>
		internal bool CouldSupportOBD2Modes => this.UsesLegislatedProtocol && this.IncludesEngineModule;

		internal EnhancedDiagnostic Diagnostic => this.enhancedDiagnostic;

        /// <summary>
        /// Only parameters tagged with this network's grouping code count, since a module's
        /// parameters may belong to other networks.
        /// </summary>
        public IEnumerable<EnhancedPID> Parameters => this.Modules.SelectMany(m => m.Parameters).Where(p => p.AssociatedNetworkGroupingCode == this.GroupingCode);

        public bool SupportsHistoricalCodes => this.Modules.Any(m => this.diagnosticProvider.SupportsHistoricalCodes(m));

		public bool SupportsCoding => this.Diagnostic.Codings.Any(c => this.modules.Contains(c.Module));

        internal EnhancedDiagnosticProvider Provider => this.diagnosticProvider;

        internal Channel Channel { get; set; }

        /// <summary>
        /// The protocol and the modules on it, such as "ISO15765_4CAN_11_500: ECM, TCM".
        /// </summary>
        public string Name => $"{this.OBDProtocol}: {this.ModuleSummary}";

        /// <summary>
        /// Appends "/requirements" only when special adapter requirements are present, for example
        /// "Name/Adapter".
        /// </summary>
        public string NameWithSpecialAdapterRequirements => $"{this.Name}{(string.IsNullOrEmpty(this.SpecialAdapterRequirements) ? string.Empty : $"/{this.SpecialAdapterRequirements}")}";

        public string ModuleSummary => string.Join(", ", this.Modules.OrderBy(m => m.Abbreviation).Select(m => m.Abbreviation));

        internal class OBDHeaderProvider : IOBDHeaderProvider
        {
            private readonly EnhancedDiagnosticProvider provider;
            private readonly EnhancedModule module;
            private readonly IToolAddressProvider toolAddressProvider;

            internal OBDHeaderProvider(EnhancedDiagnosticProvider provider, EnhancedModule module, IToolAddressProvider toolAddressProvider)
            {
                this.provider = provider;
                this.module = module;
                this.toolAddressProvider = toolAddressProvider;
            }

            /// <summary>
            /// Addressed to the module: its CAN identifier, or target and tool address elsewhere.
            /// </summary>
            public OBDHeader GetHeader(params byte[] body) =>
                CommunicationProtocolHelper.IsCAN(this.module.Protocol)
                    ? new OBDHeader(this.module.Protocol, CommunicationAddressingMode.Physical, (byte)(this.module.Address.Id >> 8), (byte)this.module.Address.Id)
                    : new OBDHeader(this.module.Protocol, CommunicationAddressingMode.Physical, (byte)this.module.Address.Id, this.toolAddressProvider.ToolAddress);
        }
	}
}
