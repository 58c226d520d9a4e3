/*
 * Keeps an item registry and a loaded flag for its owning manager.
 */
namespace Diagnostics
{
	public class SessionState : Holder
	{
		internal SessionState(ConnectionManager owner) : base(owner)
		{
		}

		private ItemRegistry registry;

		private bool loaded;
	}
}
