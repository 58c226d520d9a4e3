/*
 * Keeps a reference to its owning manager through Holder and adds no behavior.
 */
namespace Diagnostics
{
	public class ReconnectHandler : Holder
	{
		internal ReconnectHandler(ConnectionManager owner) : base(owner)
		{
		}
	}
}
