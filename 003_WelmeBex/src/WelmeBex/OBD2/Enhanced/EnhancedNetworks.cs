/*
 * Holds the vehicle's enhanced networks both as a list and as an array. IsEmpty, Any and All read
 * the array and treat a null array as empty, while the ISO/KWP check reads the list.
 */
using WelmeBex.Enhanced.Common;
using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Channels;

namespace WelmeBex.OBD2.Enhanced
{
	public class EnhancedNetworks
	{
		private readonly object syncLock = new ();

		private List<EnhancedNetwork> networks;
		private EnhancedNetwork[] networksArray;

		public bool IsEmpty => this.networksArray == null || this.networksArray.Length == 0;

		public bool Any => !this.IsEmpty;

		public EnhancedNetwork[] All => this.networksArray ?? Array.Empty<EnhancedNetwork>();

		/// <summary>
		/// True when at least one network runs ISO 9141-2 or either ISO 14230 KWP variant, the
		/// non-CAN protocols named here.
		/// </summary>
		public bool IsAnyNetworkISOOrKWP => this.networks.Any(n => n.OBDProtocol == CommunicationProtocol.ISO9141_2 || n.OBDProtocol == CommunicationProtocol.ISO14230_4KWP_FAST || n.OBDProtocol == CommunicationProtocol.ISO14230_4KWP);
	}
}
