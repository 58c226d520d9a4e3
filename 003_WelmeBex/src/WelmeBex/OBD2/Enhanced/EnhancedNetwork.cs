using WelmeBex.Enhanced.Common;
using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.Resources;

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

		internal int? CANBaudRate { get; }

		/// <summary>
		/// Falls back to 11-bit ids when no CAN bus pins are known; a new instance is built on
		/// every read.
		/// </summary>
		private CANEnhancedCommunicationCharacteristics CANCharacteristics => new()
		{
			IdLength = this.CANBusPins == null ? 11 : this.CANBusPins.IdLength,
			BaudRate = this.CANBaudRate,
			FlowControlWaitMsec = Timeout.CANBusFlowControlWaitInMsec,
			FlowControlTimeoutMsec = Timeout.CANBusFlowControlFrameTimeoutInMsec,
			SupportsToyotaAddressingMode = this.diagnosticProvider.SupportsToyotaAddressingModeOverCAN
		};

		/// <summary>
		/// ISO 9141 uses slow init and everything else fast init; keep-alive is skipped only for
		/// KWP 5 baud.
		/// </summary>
		internal ISOCommunicationCharacteristics ISOCharacteristics => new()
		{
			InitializationMode = this.OBDProtocol == CommunicationProtocol.ISO_9141 ? ISO9141InitMode.SlowInit : ISO9141InitMode.FastInit,
			IncludeKeepAlive = this.OBDProtocol != CommunicationProtocol.KWP_5_BAUD,
			VPW_ISOMode = this.OBDProtocol == CommunicationProtocol.ISO_9141 || this.OBDProtocol == CommunicationProtocol.KWP_5_BAUD
		};

		internal byte ToolAddress { get; }

		internal int MessageTimeoutMsec { get; }

		public string SpecialAdapterRequirements { get; }

		public List<EnhancedModule> Modules => this.modules;

		internal EnhancedModule EngineModule => this.modules.Find(m => m is EnhancedECM);

		internal bool IncludesEngineModule => this.EngineModule != null;

		/// <summary>
		/// True only for the CAN protocols listed here.
		/// </summary>
		internal bool UsesLegislatedProtocol => this.OBDProtocol is CommunicationProtocol.CAN_11BIT_500 or CommunicationProtocol.CAN_29BIT_500 or CommunicationProtocol.ISO_15765_4_CAN;

		internal bool CouldSupportOBD2Modes => OBD2ModeRequests.CouldSupportOBD2Modes(this.OBDProtocol, this.modules);

		internal EnhancedDiagnostic Diagnostic => this.enhancedDiagnostic;

        /// <summary>
        /// Only parameters tagged with this network's grouping code count, since a module's
        /// parameters may belong to other networks.
        /// </summary>
        public IEnumerable<EnhancedPID> Parameters => this.Modules.SelectMany(m => m.Parameters).Where(p => p.AssociatedNetworkGroupingCode == this.GroupingCode);

        public bool SupportsHistoricalCodes => this.Diagnostic.DTC.SupportsHistoricalCodes;

		public bool SupportsCoding =>
			this.Diagnostic.Coding
				.EnhancedCodings
				.Any(c => c.Settings.Any(s => s.AssociatedNetworkGroupingCode == this.GroupingCode));

        internal EnhancedDiagnosticProvider Provider => this.diagnosticProvider;

        internal Channel Channel { get; set; }

        public string Name => Communications.Network.GetName(this.Modules, this.OBDProtocol);

        /// <summary>
        /// Appends "/requirements" only when special adapter requirements are present, for example
        /// "Name/Adapter".
        /// </summary>
        public string NameWithSpecialAdapterRequirements => $"{this.Name}{(string.IsNullOrEmpty(this.SpecialAdapterRequirements) ? string.Empty : $"/{this.SpecialAdapterRequirements}")}";

        public string ModuleSummary => string.Join(", ", this.Modules.OrderBy(m => m.Abbreviation).Select(m => m.Abbreviation));

        private class OBDHeaderProvider : IOBDHeaderProvider
        {
            private readonly EnhancedDiagnosticProvider provider;
            private readonly EnhancedModule module;
            private readonly IToolAddressProvider toolAddressProvider;
        }
	}
}
