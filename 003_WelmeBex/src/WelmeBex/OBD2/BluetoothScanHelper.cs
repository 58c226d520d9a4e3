/*
 * Shared name-keyed table of supported devices; BLE scanning looks up discovered peripheral names
 * here.
 */
using System.Collections.Generic;

using ExternalAccessory;


namespace WelmeBex.OBD2
{
	public static class BluetoothScanHelper
	{
		#region Fields

		internal static readonly Dictionary<string, HardwareDevice?> SupportedProtocolDevices = new Dictionary<string, HardwareDevice?>();

		#endregion Fields
	}
}
