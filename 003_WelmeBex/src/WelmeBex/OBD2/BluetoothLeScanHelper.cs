namespace WelmeBex.OBD2
{
	using System;
	using System.Threading;

	using CoreBluetooth;
	using CoreFoundation;

	/// <summary>
	/// Class to help connect to Bluetooth LE (Low Energy) devices.
	/// </summary>
	public class BluetoothLeScanHelper : IDisposable
	{
		#region Constructors

		public BluetoothLeScanHelper()
		{
		}

		#endregion Constructors

		#region Fields

		private ManualResetEvent discoverResetEvent;
		private BluetoothLEScanManager bleScanManager;

		#endregion Fields

		#region Properties

		/// <summary>Gets a value indicating whether any supported BLE devices were discovered during the scan</summary>
		public bool WasSupportedDeviceFound { get; private set; }

		#endregion Properties

		#region Methods

		public static void LoadDevicesFromXml(string fileName)
		{
		}
		/// <summary>
		/// Scans for bluetooth devices, calls completion handler when the scan completes.
		/// </summary>
		/// <param name="completionHandler"></param>
		public void ScanForCompatibleBleDevices(Action completionHandler)
		{
			// Each scan makes a new manager; calling this again stops and releases the earlier manager.
			this.StopScanForBleDevices();
			this.releaseScanManager();
			this.WasSupportedDeviceFound = false;
			this.bleScanManager = new BluetoothLEScanManager();
			this.bleScanManager.Configure();

			this.bleScanManager.DeviceDiscovered += this.handleDeviceDiscovered;

			// The timer runs on the main queue, so the completion handler is always invoked on the
			// main thread after the scan has been stopped.
			DispatchQueue.MainQueue.DispatchAfter(new DispatchTime(DispatchTime.Now, new TimeSpan(0, 0, 0, 5)), () =>
			{
				this.StopScanForBleDevices();

				completionHandler?.Invoke();
			});
		}

		private void handleDeviceDiscovered(object sender, CBDiscoveredPeripheralEventArgs e)
		{
			// Unnamed peripherals are ignored, because support is looked up by name.
			if (e.Peripheral?.Name == null)
			{
				return;
			}

			// A name present in the table with a null value does not count as supported.
			BluetoothScanHelper.SupportedProtocolDevices.TryGetValue(e.Peripheral.Name, out var supportedBleDevice);
			if (supportedBleDevice != null)
			{
				this.WasSupportedDeviceFound = true;
			}
		}

		public void StopScanForBleDevices()
		{
			if (this.bleScanManager != null)
			{
				this.bleScanManager.StopScanning();
				this.bleScanManager.CancelConnections();
			}
		}

		private void releaseScanManager()
		{
			if (this.bleScanManager != null)
			{
				this.bleScanManager.DeviceDiscovered -= this.handleDeviceDiscovered;
				this.bleScanManager.Dispose();
				this.bleScanManager = null;
			}
		}

		public void Dispose()
		{
			this.StopScanForBleDevices();
			this.releaseScanManager();
			this.discoverResetEvent?.Close();
			this.discoverResetEvent = null;
		}
		#endregion Methods
	}
}
