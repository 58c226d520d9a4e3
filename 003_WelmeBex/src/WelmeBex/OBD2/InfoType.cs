namespace WelmeBex.OBD2
{
	using WelmeBex.OBD2.Units;
	using System;
	using System.Buffers;

	/// <summary>Represents and InfoType (Service 09) Request</summary>
	/// <remarks>Also known as Service 09 requests. This allows you to get VIN number, Calibration ids and other information from the vehicle. This is not for PIDS or TIDS</remarks>
	public class InfoType {
        /// <summary>
        /// The Info Type number is stored without a hex prefix, so 0x90 is kept as 90.
        /// </summary>
        private readonly int infoTypeNumber;
        private readonly string description;
        private readonly InfoTypeValue[] values;
        /// <summary>
        /// Responses are checked against this length before being split into values.
        /// </summary>
        private readonly int expectedDataLength;
        /// <summary>
        /// The high and low bytes together make the mode 22 address, so 0x12 and 0x34 give 0x1234.
        /// </summary>
        private readonly byte mode22AddressHighByte;
        private readonly byte mode22AddressLowByte;
        /// <summary>
        /// This is the only field that can change after creation, and it lets more than one ECU
        /// answer the same request.
        /// </summary>
        private bool allowMultipleResponses;

        internal int ExpectedDataLength => expectedDataLength;

        /// <summary>Gets the Info Type number</summary>
        /// <remarks>Ex. if Info Type number is 0x90, pass 90</remarks>
        public int Number => infoTypeNumber;

        /// <summary>Gets the predefined values for this Info Type</summary>
        /// <remarks>Also known as pseudo InfoTypes as these don't exist in the OBDII specification</remarks>
        public InfoTypeValue[] Values => values;

        internal byte Mode22AddressHighByte => mode22AddressHighByte;
        internal byte Mode22AddressLowByte => mode22AddressLowByte;
        internal bool AllowMultipleResponses { get => allowMultipleResponses; set => allowMultipleResponses = value; }
    }
}
