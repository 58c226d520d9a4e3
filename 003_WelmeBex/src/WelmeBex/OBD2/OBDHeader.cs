using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
	[Obfuscate]
	internal class OBDHeader
	{
		internal CommunicationAddressingMode AddressingMode { get; private set; }
		internal byte[] Bytes { get; private set; }
		// this is the source address to put in
		internal byte CANExtendedAddress { private get; set; }

		/// <summary>
		/// Communication Header for every subsequent communication until set to false
		/// </summary>
		internal bool ChangeTesterAddressToCANExtendedAddress { private get; set; }

		internal bool ChangeCANFlowControlHeader { private get; set; }

		internal OBDHeader(CommunicationAddressingMode addressingMode, params byte[] bytes)
		{
			AddressingMode = addressingMode;
			// Cloned so later changes to the caller's array do not alter the header.
			Bytes = (byte[])bytes.Clone();
		}
	}
}
