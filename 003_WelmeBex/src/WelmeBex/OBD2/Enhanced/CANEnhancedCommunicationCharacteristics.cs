/*
 * Carries a module's CAN settings plus optional extended addressing and a logical network id,
 * which defaults to -1.
 */
using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2.Enhanced
{
	public class CANEnhancedCommunicationCharacteristics : CANCommunicationCharacteristics
	{
		internal bool UsesExtendedAddressing { get; set; } = false;
		internal byte ExtendedAddress { get; set; } = 0;

		internal int LogicalNetworkId { get; set; } = -1;
	}
}
