using System.Runtime.CompilerServices;
namespace WelmeBex.OBD2
{
	/// <summary>
	/// BLE connection settings; the identifier selects which peripheral to use.
	/// </summary>
	public class BluetoothLeSettings : ConnectionSettings
	{
		private string identifier;

		public string Identifier
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		/// <summary>
		/// Static factory property that returns a settings instance.
		/// </summary>
		public static BluetoothLeSettings Default
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return new BluetoothLeSettings();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BluetoothLeSettings()
		{
		}
	}
}
