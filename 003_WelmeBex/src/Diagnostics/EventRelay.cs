/*
 * Subscribes to the owner's SessionReset and keeps a settings pair.
 */
namespace Diagnostics
{
	public partial class EventRelay : Holder
	{
		internal EventRelay(ConnectionManager owner) : base(owner)
		{
			owner.SessionReset += this.OnSessionReset;
		}

		private SettingsPair settings;
	}
}
