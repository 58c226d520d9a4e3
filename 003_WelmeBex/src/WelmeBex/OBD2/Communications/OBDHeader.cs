/*
 * Holds the header bytes a message is sent with, together with its protocol, addressing mode and
 * CAN settings such as the extended address, ECU response address and flow control message. The
 * bytes are copied at construction, and HeaderString turns them into hex text once and keeps it.
 * As its own IOBDHeaderProvider, GetHeader hands back the same instance for any body. This lets
 * code such as ElmCommunicator.ReadData compare headers by reference to decide whether the
 * adapter's header must be set again.
 */
using System;
using WelmeBex.OBD2.Logging;

namespace WelmeBex.OBD2.Communications
{
    internal class OBDHeader : IOBDHeaderProvider
    {
        private readonly CommunicationProtocol obdProtocol;
        private readonly CommunicationAddressingMode addressingMode;
        private readonly byte[] bytes;
        private byte canExtendedAddress;
        private bool changeTesterAddressToCANExtendedAddress;
        private uint ecuResponseAddressCAN;
        private CANFlowControlMessage canFlowControlMessage;
        private string headerString;
        private bool requiresLongerResponseTime;

        internal OBDHeader(CommunicationProtocol obdProtocol, CommunicationAddressingMode addressingMode, params byte[] bytes)
        {
            this.obdProtocol = obdProtocol;
            this.addressingMode = addressingMode;
            // Cloning keeps the header fixed even if the caller reuses its array; calling with no
            // bytes gives an empty array.
            this.bytes = (byte[])bytes.Clone();
        }

        /// <summary>
        /// A fixed header is the same for every message body.
        /// </summary>
        public OBDHeader GetHeader(params byte[] body)
        {
            return this;
        }

        internal CommunicationProtocol ObdProtocol { get { return obdProtocol; } }

        internal CommunicationAddressingMode AddressingMode { get { return addressingMode; } }

        /// <summary>
        /// Returns the internal array itself, so callers must not write to it, because HeaderString
        /// keeps the hex text from its first read.
        /// </summary>
        internal byte[] Bytes { get { return bytes; } }

        internal byte CANExtendedAddress { get { return canExtendedAddress; } set { canExtendedAddress = value; } }

        internal bool ChangeTesterAddressToCANExtendedAddress
        {
            get { return changeTesterAddressToCANExtendedAddress; }
            set { changeTesterAddressToCANExtendedAddress = value; }
        }

        internal uint EcuResponseAddressCAN { get => ecuResponseAddressCAN; set => ecuResponseAddressCAN = value; }

        internal bool HasCANFlowControlMessage { get { return canFlowControlMessage != null; } }

        internal CANFlowControlMessage CANFlowControlMessage { get => canFlowControlMessage; set => canFlowControlMessage = value; }

        internal string HeaderString
        {
            get
            {
                if (string.IsNullOrEmpty(headerString))
                {
                    headerString = MessageLog.BytesToHexString(bytes);
                }
                return headerString;
            }
        }

        /// <summary>
        /// Valid only for a one-byte header, whose single byte is widened to the address, or a
        /// two-byte header, read high byte first. Any other length throws
        /// InvalidOperationException, so check the header length first.
        /// </summary>
        internal ushort CAN11BitAddress
        {
            get
            {
                if (bytes.Length == 1)
                {
                    return bytes[0];
                }
                if (bytes.Length == 2)
                {
                    // Bytes 07 DF give (0x07 << 8) | 0xDF, that is 0x07DF.
                    return (ushort)((bytes[0] << 8) | bytes[1]);
                }
                throw new InvalidOperationException();
            }
        }

        internal bool RequiresLongerResponseTime { get => requiresLongerResponseTime; set => requiresLongerResponseTime = value; }
    }
}
