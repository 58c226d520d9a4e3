using CoreBluetooth;
using System;
using System.Runtime.CompilerServices;
using System.Threading;
namespace WelmeBex.OBD2
{
	/// <summary>
	/// Driver for Bluetooth Low Energy adapters; two ManualResetEvents let the blocking open wait
	/// for the discovery and connect callbacks.
	/// </summary>
	internal class BluetoothLeDriver : CommunicationDriver
	{
		private BluetoothLeSettings bluetoothSettings;

		private BluetoothLEDevice bluetoothLEDevice;

		private BluetoothLEStream bluetoothStream;

		/// <summary>
		/// Used while waiting for a compatible peripheral to be discovered.
		/// </summary>
		private ManualResetEvent discoverResetEvent;

		/// <summary>
		/// Used while waiting for the connect callback after a peripheral is chosen.
		/// </summary>
		private ManualResetEvent connectResetEvent;

		private BluetoothLEScanManager bluetoothScanManager;

		private string deviceName;

		internal override bool IsOpen
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(bool);
			}
		}

		internal override int ReadTimeout
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(int);
			}
		}

		internal override int WriteTimeout
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(int);
			}
		}

		internal string DeviceName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void OpenCommunications()
		{
		}

		/// <summary>
		/// Takes the interface, so it can be checked against any scan manager implementation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void checkforBluetoothLESupport(IBluetoothLEScanManager bluetoothManager)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void InitializeCommunicator(ConnectionSettings commSettings)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ClearInputBuffer()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void SetTimeouts(int readTimeout, int writeTimeout)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void CloseCommunications()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Dispose()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void checkForBluetoothEnabled(IBluetoothLEScanManager bluetoothManager)
		{
		}

		/// <summary>
		/// Takes the concrete BluetoothLEScanManager, unlike the two check helpers that take the
		/// interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void findAndCreateCompatibleBLEDevice(BluetoothLEScanManager bluetoothManager)
		{
		}

		/// <summary>
		/// Scan callback; the event args carry the discovered CoreBluetooth peripheral.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void handleDeviceDiscovered(object sender, CBDiscoveredPeripheralEventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void handleDeviceConnected(object sender, EventArgs e)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void handleDeviceDisconnected(object sender, EventArgs e)
		{
		}
	}
}
