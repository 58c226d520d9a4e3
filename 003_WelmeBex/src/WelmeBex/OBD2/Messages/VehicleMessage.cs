using System;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Logging;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2.Messages
{
    /// <summary>
    /// A low level vehicle message used to trigger the data
    /// </summary>
    internal class VehicleMessage : Message
    {
        /// <summary>
        /// Payload is backed by this field, so PayloadString reflects whatever was last set here.
        /// </summary>
        private byte[] payload;
        private OBDHeader header;

        internal VehicleMessage(params byte[] payload) : this(null, payload)
        {
        }

        /// <summary>
        /// A null header leaves the channel's header in place.
        /// </summary>
        internal VehicleMessage(OBDHeader header, params byte[] payload)
        {
            this.header = header;
            this.payload = payload;
            PayloadLength = payload.Length;
            OBDMode = payload.Length > 0 ? payload[0] : (byte)0;
            // A positive reply echoes the request with 0x40 added to the mode, for example 01 0C
            // is answered by 41 0C; a refusal is 7F and the mode.
            PositiveResponsePattern = payload.Length > 0 ? MessageLog.BytesToHexString(new[] { (byte)(OBDMode + 0x40) }) : string.Empty;
            NegativeResponsePattern = MessageLog.BytesToHexString(new byte[] { 0x7F, OBDMode });
        }

        /// <summary>
        /// Payload of the message, which can be empty
        /// </summary>
        internal byte[] Payload
        {
            get { return payload; }
            set { payload = value; }
        }

        /// <summary>
        /// Length of the payload in bytes
        /// </summary>
        internal int PayloadLength
        {
            // A separate auto property, not computed from payload, so it can differ from
            // Payload.Length.
            get;
        }

        /// <summary>
        /// OBD Mode to direct (01-0A)
        /// </summary>
        internal byte OBDMode { get; }

        internal OBDHeader Header { get => header; private set => header = value; }

        internal string PositiveResponsePattern { get; }

        /// <summary>
        /// Pattern to match is a negative response
        /// </summary>
        internal string NegativeResponsePattern { get; }

        internal string PayloadString
        {
            get
            {
                // Null and empty payloads both give an empty string rather than throwing.
                if ((payload != null) && (payload.Length != 0))
                {
                    // Gives uppercase hex with no separators, for example bytes 0x01 0x0C give
                    // "010C".
                    return BitConverter.ToString(payload).Replace("-", string.Empty);
                }

                return string.Empty;
            }
        }
    }
}
