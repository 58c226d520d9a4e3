/*
 * Connection settings exposing a VehicleDataCache for cached communicators to fill.
 */
namespace WelmeBex.OBD2
{
	public abstract class CachedConnectionSettings : ConnectionSettings
	{
		#region Properties

		internal abstract VehicleDataCache VehicleDataCache { get; }

		#endregion Properties
	}
}
