using Foundation;
using WelmeBex.OBD2.Logging;
using System;
using System.Runtime.CompilerServices;
using VinliBluetooth;
namespace WelmeBex.OBD2
{
	/// <summary>
	/// Receives VinliBluetooth device-manager callbacks and feeds them into the vehicle data cache
	/// and communicator.
	/// </summary>
	public class VNLDeviceObserver : VNLDeviceObserving
	{
		private VNLDeviceManager deviceManager;

		private MessageLog messageLog;

		/// <summary>
		/// Volatile because the initialize callback and the waiting code may run on different
		/// threads.
		/// </summary>
		private volatile bool deviceManagerDidInitialize;

		private VehicleDataCache vehicleDataCache;

		private VinliCommunicator communicator;

		private string[] troubleCodes;

		internal readonly string PCMEcuName;

		private VNLDevice vinliDevice;

		private bool fatalConnectionErrorOccurred;

		internal VehicleDataCache VehicleDataCache
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		internal VinliCommunicator Communicator
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		internal string[] TroubleCodes
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		internal EcuId PCMEcuId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(EcuId);
			}
		}

		internal VNLDevice VinliDevice
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		internal bool FatalConnectionErrorOccurred
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public VNLDeviceObserver(VNLDeviceManager vnlDeviceManager, MessageLog messageLog)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void CancelConnect()
		{
		}

		/// <summary>
		/// cancellingConnection defaults to false, so a plain call is an ordinary disconnect.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Disconnect(bool cancellingConnection = false)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void clearCachedData()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void WriteDebug(string message)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LogError(Exception ex)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void StartScanningForDevices(VinliCommunicator communicator)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DeviceManagerDidInitialize(VNLDeviceManager deviceManager)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DeviceManagerDidConnectDevice(VNLDeviceManager deviceManager, VNLDevice device)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DeviceManagerDidDisconnectDevice(VNLDeviceManager deviceManager, VNLDevice device)
		{
		}

		/// <summary>
		/// Failure callback from the device kit; the NSError describes why the connection failed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DeviceManagerFailedToConnectDevice(VNLDeviceManager deviceManager, VNLDevice device, NSError error)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DeviceDidUpdateSupportedPids(VNLDevice device)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DeviceManagerLog(VNLDeviceManager deviceManager, string log)
		{
		}

		/// <summary>
		/// The codes arrive as NSObject items and are held here as a string array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DeviceDidUpdateTroubleCodes(VNLDevice device, NSObject[] codes)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DeviceUpdatedPid(VNLDevice device, VNLPID pid, string property)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DeviceDidUpdateBatteryVoltage(VNLDevice device, NSNumber voltage)
		{
		}
	}
}
