using System.Runtime.CompilerServices;
namespace WelmeBex.OBD2
{
	/// <summary>
	/// Connection settings for the accessory link, built around an IExternalAccessorySession passed
	/// in at construction.
	/// </summary>
	public class AutomaticAdapterSettings : ConnectionSettings
	{
		private IExternalAccessorySession externalAccessorySession;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AutomaticAdapterSettings(IExternalAccessorySession session)
		{
		}

		public IExternalAccessorySession ExternalAccessorySession
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
	}
}
