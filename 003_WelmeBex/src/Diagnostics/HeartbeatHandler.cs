/*
 * Bound to its owning manager through Holder; the constructor does nothing else.
 */
namespace Diagnostics
{
	public class HeartbeatHandler : Holder
	{
		internal HeartbeatHandler(ConnectionManager owner) : base(owner)
		{
		}
	}
}
