/*
 * Only passes its owner to the Holder base; it has no members of its own.
 */
namespace Diagnostics
{
	public class DisconnectHandler : Holder
	{
		internal DisconnectHandler(ConnectionManager owner) : base(owner)
		{
		}
	}
}
