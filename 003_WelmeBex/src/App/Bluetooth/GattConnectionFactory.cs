/*
 * Produces GattConnection objects for a device id after checking availability.
 * EnsureAvailableAsync throws when the adapter reports it is unavailable.
 */
using System;
using System.Threading.Tasks;
using App.Core;
using InTheHand.Bluetooth;
using Tokens;

namespace App.Bluetooth
{
	internal class GattConnectionFactory : BleConnectorBase
	{
		internal GattConnectionFactory(AdapterOptions options)
			: base(options)
		{
		}

		public override async Task EnsureAvailableAsync(DeviceSession adapter)
		{
			if (!(await adapter.IsAvailableAsync()))
			{
				throw new Diagnostics.BluetoothNotAuthorizedException(Protocol.ErrorCodes.BluetoothNotAuthorized, Protocol.ErrorCodes.BluetoothNotAuthorizedDetail);
			}
		}

		public override async Task<BleDevice> CreateConnectionAsync(string deviceId, DeviceSession adapter)
		{
			if (!string.IsNullOrEmpty(deviceId))
			{
				try
				{
					BluetoothDevice device = await BluetoothDevice.FromIdAsync(deviceId).ConfigureAwait(false);
					if (device != null)
					{
						Options.Log(ResourceLookup.BleDeviceFound() + device.Name, global::LogLevel.LogLevel.Info);
						return new GattConnection(device, Options);
					}
				}
				catch (Exception ex)
				{
					Options.LogException(ex);
				}
			}
			// Null covers three cases: an empty id, an id that resolves to no device, and any
			// exception, which is logged.
			return null;
		}

	}
}
