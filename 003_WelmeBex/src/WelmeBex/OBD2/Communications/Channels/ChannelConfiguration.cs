using System.Linq;

namespace WelmeBex.OBD2.Communications.Channels
{
    /// <summary>
    /// Everything needed to open a channel: protocol, link settings, header and tool address.
    /// </summary>
    public class ChannelConfiguration
    {
        private CommunicationProtocol protocol;
        private ISOCommunicationCharacteristics iso;
        private CANCommunicationCharacteristics can;
        private OBDHeader header;
        /// <summary>
        /// While true, the headers here should be left as they are rather than replaced.
        /// </summary>
        private bool freezeHeaders = false;

        /// <summary>
        /// Some OEMs require all message send from scan tools
        /// to have specific source address or priority byte
        /// </summary>
        /// <value>The required source address or priority byte.</value>
        private byte toolAddress;
        private readonly bool isLegislatedProtocol;

        internal CommunicationProtocol Protocol { get => protocol; set => protocol = value; }

        internal ISOCommunicationCharacteristics ISO { get => iso; set => iso = value; }

        internal CANCommunicationCharacteristics CAN { get => can; set => can = value; }

        internal OBDHeader Header { get => header; set => header = value; }

        /// <summary>
        /// Off by default.
        /// </summary>
        internal bool FreezeHeaders { get => freezeHeaders; set => freezeHeaders = value; }

        internal byte ToolAddress { get => toolAddress; set => toolAddress = value; }

        internal bool IsLegislatedProtocol { get => isLegislatedProtocol; }

        /// <summary>
        /// A configuration counts as MS-CAN only when it has CAN settings and those settings carry
        /// a prioritization byte.
        /// </summary>
        private bool IsMSCAN { get => can != null && can.MSCANPrioritizationByte.HasValue; }
    }
}
