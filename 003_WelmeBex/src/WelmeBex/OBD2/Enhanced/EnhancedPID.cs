using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2.Enhanced
{
    /// <summary>
    /// Base class for manufacturer-specific parameters read by mode and address from a single
    /// module.
    /// </summary>
    public abstract class EnhancedPID : PID
    {
		private readonly ushort pidAddress;

		private readonly EnhancedModule module;

		private readonly string manufacturer;

		private string pidDescription;

        internal abstract byte Mode { get; }

        internal ushort PIDAddress => this.pidAddress;

        public EnhancedModule Module => this.module;

        public string Manufacturer => this.manufacturer;

        #region PID Overrides

        public override string ShortDescription => this.Description;

        public override string Description
        {
            get => this.pidDescription;
            protected set => this.pidDescription = value;
        }

        protected virtual int PIDAddressLength => 2;

        protected virtual bool SendExpectedResponses => true;

        /// <summary>
        /// Request bytes are mode followed by the address. With a 2-byte address 0x1234 this gives
        /// {mode, 0x12, 0x34}; with a 1-byte address it gives {mode, 0x34, 0x00}, keeping the
        /// three-byte length.
        /// </summary>
        protected virtual byte[] VehicleMessagePayload => new byte[] { this.Mode, this.PIDAddressLength == 2 ? (byte)((this.PIDAddress >> 8) & 0xFF) : (byte)(this.PIDAddress & 0xFF), this.PIDAddressLength == 2 ? (byte)(this.PIDAddress & 0xFF) : (byte)0 };
        #endregion
    }
}
