/*
 * Holds a flow-control message as two settable byte arrays, the flow-control bytes and the header
 * bytes. Each setter stores the caller's array itself, not a copy.
 */
namespace WelmeBex.OBD2.Communications
{
    class CANFlowControlMessage
    {
        byte[] flowControlBytes;
        byte[] headerBytes;

        public byte[] FlowControlBytes
        {
            get { return flowControlBytes; }
            set { flowControlBytes = value; }
        }

        public byte[] HeaderBytes
        {
            get { return headerBytes; }
            set { headerBytes = value; }
        }
    }
}
