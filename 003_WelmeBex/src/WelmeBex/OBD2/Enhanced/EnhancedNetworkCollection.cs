/*
 * Wraps a fixed array of networks and describes it in two texts: a count of the networks, and
 * their grouping codes in sorted order joined by commas.
 */
using WelmeBex.Enhanced.Common;

namespace WelmeBex.OBD2.Enhanced
{
	public class EnhancedNetworkCollection
	{
		private readonly EnhancedNetwork[] networks;

		public EnhancedNetwork[] Networks => this.networks;

		/// <summary>
		/// One name is selected per network, so the count passed to the text equals the array's
		/// length.
		/// </summary>
		public string Description => Text.NetworksCount((from network in this.Networks
			select network.Name).Count());

		public string IncludesModulesOnNetworkDescription => $"includes modules on network with a vehicle connection grouping code of {string.Join(", ", from network in this.Networks orderby network.GroupingCode select network.GroupingCode)}";
	}
}
