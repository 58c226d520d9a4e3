using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace WelmeBex.OBD2
{
	/// <summary>
	/// Maps known adapter names to their BLE service and characteristic UUIDs.
	/// </summary>
	internal static class BluetoothLEHelper
	{
		/// <summary>
		/// Receive and transmit are split into separate service and characteristic UUIDs, since an
		/// adapter may use different ones for each direction.
		/// </summary>
		internal class ServiceAndCharacteristicInfo
		{
			private string description;

			/// <summary>
			/// Part of an advertised device name used to match an adapter.
			/// </summary>
			private string partialName;

			private bool hide;

			private string serviceRxUUID;

			private string serviceTxUUID;

			private string characteristicRxUUID;

			private string characteristicTxUUID;

			public string Description
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
				}
			}

			public string PartialName
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
				}
			}

			public bool Hide
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
				}
			}

			public string ServiceRxUUID
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
				}
			}

			public string ServiceTxUUID
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
				}
			}

			public string CharacteristicRxUUID
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
				}
			}

			public string CharacteristicTxUUID
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				set
				{
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public ServiceAndCharacteristicInfo()
			{
			}
		}

		private static readonly string LeLinkName;

		private static readonly string ScanExName;

		private static readonly string CaristaName;

		private static readonly string ViecarName;

		private static readonly string IxtaVelName;

		private static readonly string Kiwi3Name;

		private static readonly string VgateiCarName;

		private static readonly string VeepeakName;

		private static readonly string CacagooName;

		private static readonly string OBDIIiOSName;

		private static readonly string LONAUTOName;

		private static readonly string CYELName;

		private static readonly string HudlyName;

		private static readonly string FIXDName;

		private static readonly string BASTName;

		private static readonly string MicroMechanicName;

		/// <summary>
		/// Keyed by name string, so adding an entry with an existing key throws.
		/// </summary>
		private static readonly Dictionary<string, ServiceAndCharacteristicInfo> ServicesAndCharacteristicDictionary;

		/// <summary>
		/// Loads further device entries from an XML file into the shared dictionary.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void LoadDevicesFromXml(string fileName)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static BluetoothLEHelper()
		{
		}
	}
}
