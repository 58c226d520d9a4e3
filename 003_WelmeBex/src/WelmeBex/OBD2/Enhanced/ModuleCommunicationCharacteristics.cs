/*
 * Holds how the tool talks to one module: its protocol and optional alternate, the CAN or ISO
 * settings, the tool address (default 0xF1) and the message timeout. NetworkGroupingCode joins
 * protocol, CAN pins, baud rate and tool address in hex. A KWP module without CAN settings
 * therefore gets "ISO14230_4KWP_FAST___F1".
 */
using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2.Enhanced
{
	public class ModuleCommunicationCharacteristics
	{
		/// <summary>
		/// Automatic is the protocol until a module's constructor sets one.
		/// </summary>
		internal CommunicationProtocol Protocol { get; set; } = CommunicationProtocol.Automatic;
		internal CommunicationProtocol? AlternateProtocol { get; set; } = null;

		internal int WaitTimeBetweenProtocolsMsec { get; set; } = 0;
		internal bool IsUDSCompatible { get; set; } = false;

		public CANEnhancedCommunicationCharacteristics CAN { get; internal set; }
		internal ISOCommunicationCharacteristics ISO { get; set; }

		internal byte ToolAddress { get; set; } = 0xF1;
		internal int MessageTimeoutMsec { get; set; }

		/// <summary>
		/// Modules with the same protocol, bus and tool address can share one network.
		/// </summary>
		internal string NetworkGroupingCode => $"{Protocol}_{CAN?.CANBusPins}_{CAN?.BaudRate}_{ToolAddress:X2}";
	}
}
