/*
 * Abstract base for manufacturer-specific PIDs. It binds a PID to its module and manufacturer,
 * builds the request payload from the mode and the PID address, and turns a reply into a result.
 * Convert checks that the reply starts with the positive response to the mode (mode + 0x40). It
 * then passes the bytes after the echoed mode and address to the converter. Subclasses supply Mode
 * and may change the address length, the payload and whether expected responses are sent.
 */
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Enhanced
{
    public abstract class EnhancedPID : PID
    {
		private readonly ushort pidAddress;

		private readonly EnhancedModule module;

		private readonly string manufacturer;

		private string pidDescription;

		private protected EnhancedPID(string name, string description, ushort pidAddress, EnhancedModule module, string manufacturer, PIDConverter converter, UnitCategory unitCategory, UnitedBounds bounds, UniqueId uniqueId)
			: base(name, pidAddress, true, converter, UpdatePriority.Medium, unitCategory, bounds, uniqueId)
		{
			this.pidAddress = pidAddress;
			this.module = module;
			this.manufacturer = manufacturer;
			pidDescription = description;
			if (converter != null)
			{
				// The converter points back to this PID as its owner; the converters' convertCore
				// methods put Owner into the result they build.
				converter.Owner = this;
			}
		}

		internal int AddressLength => PIDAddressLength;

		/// <summary>
		/// The grouping code of the network the PID is read on: its module's.
		/// </summary>
		internal string AssociatedNetworkGroupingCode => module?.NetworkGroupingCode;

		/// <summary>
		/// Reads the value out of a positive reply: the bytes after the echoed mode and address.
		/// </summary>
		internal PIDResult Convert(byte[] reply, DateTime time, UnitSystem unitSystem)
		{
			// The echo is the mode byte plus the address bytes. With mode 0x22 and a two-byte
			// address it is 3 bytes, so the reply 62 12 34 05 yields the value bytes {05}. A null
			// reply, a reply of 3 bytes or fewer, or one whose first byte is not 0x62 gives null.
			var echoLength = 1 + PIDAddressLength;
			if (reply == null || reply.Length <= echoLength || reply[0] != (byte)(Mode + 0x40))
			{
				return null;
			}

			return Converter.Convert(reply.AsSpan(echoLength), time, unitSystem, null);
		}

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
        /// For mode 0x22 and address 0x1234 with a two-byte address the payload is 22 12 34. With a
        /// one-byte address 0x34 it is 22 34 00: a third byte is present either way.
        /// </summary>
        protected internal virtual byte[] VehicleMessagePayload => new byte[] { this.Mode, this.PIDAddressLength == 2 ? (byte)((this.PIDAddress >> 8) & 0xFF) : (byte)(this.PIDAddress & 0xFF), this.PIDAddressLength == 2 ? (byte)(this.PIDAddress & 0xFF) : (byte)0 };
        #endregion
    }
}
