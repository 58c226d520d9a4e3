using System.Runtime.CompilerServices;
namespace WelmeBex.OBD2
{
	/// <summary>
	/// Cached settings that tie a connection to a VNLDeviceObserver.
	/// </summary>
	public class VinliConnectionSettings : CachedConnectionSettings
	{
		private VNLDeviceObserver deviceObserver;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public VinliConnectionSettings(VNLDeviceObserver deviceObserver)
		{
		}

		internal VNLDeviceObserver DeviceObserver
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		internal override VehicleDataCache VehicleDataCache
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(VehicleDataCache);
			}
		}
	}
}
