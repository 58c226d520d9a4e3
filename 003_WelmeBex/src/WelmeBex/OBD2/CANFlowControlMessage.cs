using System;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Object used to set to IxtaVel's CAN flow control message, programmed into STN
    /// </summary>
    class CANFlowControlMessage
    {
        /// <summary>
        /// Flow control bytes for CAN FC
        /// </summary>
        /// <value>The flow control bytes.</value>
        public byte[] FlowControlBytes
        {
            // Write-only; the array reference is stored as given, not copied.
            set
            {
                // The caller must not change the array afterwards, since this object holds the
                // same reference.
                flowControlBytes = value;
            }
        }

        /// <summary>
        /// Flow control header bytes for CAN FC
        /// </summary>
        /// <value>The header bytes.</value>
        public byte[] HeaderBytes
        {
            // Write-only; the reference is stored as given.
            set
            {
                // Holds the same array as the caller, so later changes by the caller show here.
                headerBytes = value;
            }
        }

        /// <summary>
        /// Data bytes of the CAN flow-control frame.
        /// </summary>
        private byte[] flowControlBytes;
        /// <summary>
        /// Header bytes for the flow-control frame.
        /// </summary>
        private byte[] headerBytes;
    }
}
