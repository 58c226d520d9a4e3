/*
 * Represents one Toyota control unit. It is built from a database module whose address decides the
 * protocol: addresses above 0xFF are 11-bit CAN at 500 kbaud, others fast-init KWP. The reply
 * address is 8 above a CAN request address, and otherwise the module's OBD address. The database's
 * application protocol number sets the phase, and Phase 5 modules may switch from the 0xA8 PID
 * mode to the alternate 0x22.
 */
using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2.Enhanced.Toyota
{
	public class ToyotaEnhancedModule : EnhancedModule, IEnhancedModuleWithAlternatePidMode
    {
        private int ecuId = 0;
		private int applicationProtocol = 0;
		private int busType = 0;
		private ushort keepaliveParameterAddress = 0;
		private EcuId obd2Address;
		private bool useAlternatePidMode = false;

        internal int EcuId
		{
			get => this.ecuId;
			set => this.ecuId = value;
		}

		internal int ApplicationProtocol
		{
			get => this.applicationProtocol;
			set => this.applicationProtocol = value;
		}

		/// <summary>
		/// Protocol 1 is Phase 3 and protocol 4 is Phase 5; any other number, including the default
		/// 0, counts as Phase 4.
		/// </summary>
		internal bool IsPhase3 => this.ApplicationProtocol == 1;

		internal bool IsPhase4 => !this.IsPhase3 && !this.IsPhase5;

		internal bool IsPhase5 => this.ApplicationProtocol == 4;

		internal int BusType
		{
			get => this.busType;
			set => this.busType = value;
		}

		internal ushort KeepaliveParameterAddress
		{
			get => this.keepaliveParameterAddress;
			set => this.keepaliveParameterAddress = value;
		}

		internal EcuId OBD2Address
		{
			get => this.obd2Address;
			set => this.obd2Address = value;
		}

        /// <summary>
        /// 0xA8 is the PID mode and 0x22 the alternate.
        /// </summary>
        public byte PidMode => 0xA8;

        internal byte AlternatePidMode => 0x22;

        public bool UseAlternatePidMode
        {
            get => this.useAlternatePidMode;
            // A true value is kept only on a Phase 5 module; otherwise the flag stays false.
            set => this.useAlternatePidMode = this.HasAlternatePidMode && value;
        }

        /// <summary>
        /// Phase 5 modules also answer UDS reads by identifier.
        /// </summary>
        public bool HasAlternatePidMode => this.IsPhase5;

        /// <summary>
        /// An 11-bit CAN module answers 8 above its request identifier; others answer from their
        /// OBD address.
        /// </summary>
        internal ToyotaEnhancedModule(WelmeBex.Enhanced.Toyota.Tables.Module databaseModule)
            : base(databaseModule.Name, databaseModule.Description, new EcuId(databaseModule.Address), databaseModule.EcuId.ToString(),
                new ModuleCommunicationCharacteristics
                {
                    Protocol = databaseModule.Address > 0xFF ? CommunicationProtocol.ISO15765_4CAN_11_500 : CommunicationProtocol.ISO14230_4KWP_FAST,
                    CAN = new CANEnhancedCommunicationCharacteristics { BaudRate = 500000 }
                })
        {
            this.ecuId = databaseModule.EcuId;
            this.applicationProtocol = databaseModule.Protocol;
            this.busType = databaseModule.BusType;
            this.obd2Address = new EcuId(databaseModule.OBD2Address);
            // For example, address 0x7E0 is CAN and replies from 0x7E8, while address 0x40 is KWP
            // and replies from the OBD2 address.
            this.ResponseAddress = databaseModule.Address > 0xFF ? new EcuId((ushort)(databaseModule.Address + 8)) : this.obd2Address;
        }
    }
}
