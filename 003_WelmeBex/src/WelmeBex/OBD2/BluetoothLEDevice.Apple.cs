namespace WelmeBex.OBD2
{
	using System;
	using System.Linq;
	using System.Threading;

	using CoreBluetooth;
	using Foundation;

	using System.Diagnostics;

	/// <summary>
	/// Wraps one CoreBluetooth peripheral; it becomes the peripheral's delegate on Connect, so
	/// service, characteristic and value callbacks for that peripheral arrive here.
	/// </summary>
	class BluetoothLEDevice : CBPeripheralDelegate, IBluetoothLEDevice
	{
		#region Fields

		bool disposed = false;
		private ManualResetEvent characteristicsResetEvent;
		private CBCharacteristic writeDataCharacteristic;

		private CBCentralManager central;
		private CBPeripheral peripheral;
		private bool discoveredRxService;
		private bool discoveredTxService;
		private bool discoveredRxCharacteristic;
		private bool discoveredTxCharacteristic;

		private Logging.MessageLog messageLog;

		#endregion Fields

		#region Properties

		public BLEConnectionState ConnectionState { get; }

		public string Identifier { get; private set; }

		public string DeviceName { get; private set; }

		#endregion Properties

		#region Constructors

		public BluetoothLEDevice(CBPeripheral peripheral, CBCentralManager central, Logging.MessageLog messageLog)
		{
			if (peripheral == null) throw new ArgumentNullException(nameof(peripheral));
			if (central == null) throw new ArgumentNullException(nameof(central));

			this.peripheral = peripheral;
			this.central = central;
			this.messageLog = messageLog;

			// The handle of the native peripheral object serves as the identifier, so it is tied
			// to this object instance rather than to the peripheral's Identifier UUID.
			this.Identifier = this.peripheral.Handle.ToString();
			this.DeviceName = this.peripheral.Name;

			// Connection state starts empty and is updated when the central reports a
			// connection to or disconnection from this peripheral.
			this.ConnectionState = new BLEConnectionState(null);
		}

		#endregion Constructors

		#region Methods

		public void Connect()
		{
			if (this.peripheral == null)
			{
				throw new ApplicationException("Cannot connect: CBPeripheral was not defined for this BluetoothLEDevice.");
			}

			// Handlers are attached on every Connect and removed in Disconnect; calling Connect
			// twice without Disconnect subscribes them twice.
			this.central.ConnectedPeripheral += this.handleConnectedPeripheral;
			this.central.DisconnectedPeripheral += this.handleDisconnectedPeripheral;
			// Must be set before connecting so the discovery callbacks that follow the connection
			// reach this object.
			this.peripheral.Delegate = this;
			this.characteristicsResetEvent?.Close();
			this.characteristicsResetEvent = new ManualResetEvent(false);
			this.central.ConnectPeripheral(this.peripheral, new PeripheralConnectionOptions { NotifyOnDisconnection = true });
		}

		public void Disconnect()
		{
			if (this.peripheral == null)
			{
				throw new ApplicationException("Cannot disconnect: CBPeripheral was not defined for this BluetoothLEDevice.");
			}

			// Unsubscribing before cancelling means the disconnect event raised by this cancel is
			// not handled here.
			this.central.ConnectedPeripheral -= this.handleConnectedPeripheral;
			this.central.DisconnectedPeripheral -= this.handleDisconnectedPeripheral;
			// Clearing the flags here lets the next connection run service discovery from scratch.
			this.resetServiceDiscoveryFlags();
			this.central.CancelPeripheralConnection(this.peripheral);
		}

		private void resetServiceDiscoveryFlags()
		{
			// reset flags for the services that will be discovered upon connection. This method will be called in the event that we're disconnected
			// prematurely (e.g., connecting to multiple BLE devices), at which point we'll need to make sure those flags are reset correctly so
			// the next time we connect to a device our services will get discovered.
			this.discoveredRxService = false;
			this.discoveredTxService = false;
			this.discoveredRxCharacteristic = false;
			this.discoveredTxCharacteristic = false;
		}

		//method to write data to device characteristic. The device characteristic representing the control of the device
		public void Write(byte[] data)
		{
			// check that there's valid data here and a valid characteristic to write too
			if ((data == null) || (data.Length == 0) || (this.writeDataCharacteristic == null))
			{
				Debug.WriteLine("Could not write data because we are not connected to a peripheral");
				return;
			}

			var bytesToWrite = NSData.FromArray(data);

			// how are we going to write data, with a resonse from the device or without
			var writeType = new CBCharacteristicWriteType();
			// With-response writes are preferred when the characteristic allows both kinds.
			if (this.writeDataCharacteristic.Properties.HasFlag(CBCharacteristicProperties.Write))
			{
				writeType = CBCharacteristicWriteType.WithResponse;
			}
			else if (this.writeDataCharacteristic.Properties.HasFlag(CBCharacteristicProperties.WriteWithoutResponse))
			{
				writeType = CBCharacteristicWriteType.WithoutResponse;
			}
			else
			{
				// Reached only when the characteristic supports neither write kind; this throws
				// rather than logs, unlike the not-connected case above.
				throw new InvalidOperationException("Could not write data. Data write characteristic is neither 'Write' nor 'WriteWithoutResponse'.");
			}

			// finally, write the data to the device
			this.peripheral.WriteValue(bytesToWrite, this.writeDataCharacteristic, writeType);
		}

		private void handleConnectedPeripheral(object sender, CBPeripheralEventArgs e)
		{
			if (this.peripheral == null)
			{
				return;
			}

			// The central raises these events for every peripheral it manages, so only events for
			// this device's own peripheral are acted on.
			if (e.Peripheral.Identifier.AsString() == this.peripheral.Identifier.AsString())
			{
				Debug.WriteLine(string.Format("Connected to ble device {0}", this.peripheral.Name));
				this.ConnectionState.Update(this.peripheral.State);

				this.resetServiceDiscoveryFlags();
				// Asks only for the configured Rx and Tx services; if neither UUID is configured,
				// null asks for all services.
				var serviceUuids = new CBUUID[] { BluetoothLEDeviceInformation.RxServiceUUID?.Uuid, BluetoothLEDeviceInformation.TxServiceUUID?.Uuid }.Where(u => u != null).ToArray();
				this.peripheral.DiscoverServices(serviceUuids.Length > 0 ? serviceUuids : null);
			}
		}

		private void handleDisconnectedPeripheral(object sender, CBPeripheralErrorEventArgs e)
		{
			if (this.peripheral == null)
			{
				return;
			}

			if (e.Peripheral.Identifier.AsString() == this.peripheral.Identifier.AsString())
			{
				Debug.WriteLine(string.Format("Disconnected from ble device {0}", this.peripheral.Name));
				this.ConnectionState.Update(this.peripheral.State);
				this.OnDeviceDisconnected(new EventArgs());
			}
		}

		// method called when device sends back a response, response is stored in characteristic.Value
		public override void UpdatedCharacterteristicValue(CBPeripheral peripheral, CBCharacteristic characteristic, NSError error)
		{
			try
			{
				// return the data
				if ((characteristic == null) || (characteristic.Value == null))
				{
					this.OnDataAvailable(new ByteArrayEventArgs(new byte[0]));
					return;
				}

				var dataBytes = characteristic.Value.ToArray();
				if ((dataBytes == null) || (dataBytes.Length == 0))
				{
					this.OnDataAvailable(new ByteArrayEventArgs(new byte[0]));
					return;
				}

				this.OnDataAvailable(new ByteArrayEventArgs(dataBytes));
			}
			catch (Exception ex)
			{
				this.messageLog.Log(ex.ToString());
			}
		}

		public override void DiscoveredService(CBPeripheral peripheral, NSError error)
		{
			// now we're connected and we need to start discovering the characteristics that we'll send data back to the device and the characteristics the device will send data back to us on.
			// NOTE: we could use the same characteristic to read/write data to the device, but we're keeping them separate because the device doesn't really do anything with the characteristic we use to write data to it and vice-versa
			foreach (var service in peripheral.Services)
			{
				// UUIDs are compared as strings; a service matching neither UUID leaves both flags
				// as they were.
				if (service.UUID?.ToString() == BluetoothLEDeviceInformation.RxServiceUUID?.Uuid.ToString())
				{
					this.discoveredRxService = true;
				}

				if (service.UUID?.ToString() == BluetoothLEDeviceInformation.TxServiceUUID?.Uuid.ToString())
				{
					this.discoveredTxService = true;
				}

				//trigger characteristics discovery for every valid service found
				if (service.UUID?.ToString() == BluetoothLEDeviceInformation.RxServiceUUID?.Uuid.ToString() || service.UUID?.ToString() == BluetoothLEDeviceInformation.TxServiceUUID?.Uuid.ToString())
				{
					peripheral.DiscoverCharacteristics(service);
					continue;
				}
			}

			// if verything is not valid notify all subscribers
			if (!this.discoveredRxService && !this.discoveredTxService)
			{
				this.OnDeviceConnected(new EventArgs());
			}
		}

		public override void DiscoveredCharacteristic(CBPeripheral peripheral, CBService service, NSError error)
		{
			// we've discovered the characteristics for the device, now we can store them.

			if (service.UUID == BluetoothLEDeviceInformation.RxServiceUUID?.Uuid)
			{
				foreach (var characteristic in service.Characteristics)
				{
					if (characteristic.UUID.ToString() == BluetoothLEDeviceInformation.RxCharacteristicsUUID?.Uuid.ToString())
					{
						// UpdatedCharacterteristicValue will receive the response from the device through this notification
						peripheral.SetNotifyValue(true, characteristic);

						this.discoveredRxCharacteristic = true;
					}
				}
			}

			if (service.UUID == BluetoothLEDeviceInformation.TxServiceUUID?.Uuid)
			{
				foreach (var characteristic in service.Characteristics)
				{
					if (characteristic.UUID.ToString() == BluetoothLEDeviceInformation.TxCharacteristicsUUID?.Uuid.ToString())
					{
						// we set this property in the Write method
						this.writeDataCharacteristic = characteristic;
						this.discoveredTxCharacteristic = true;
						break;
					}
				}
			}

			// if all characteristics have been discovered, notify all subscribers that the device is connected
			if (this.discoveredRxCharacteristic && this.discoveredTxCharacteristic)
			{
				this.OnDeviceConnected(new EventArgs());
			}
		}

		/// <summary>Releases the unmanaged resources used by the BluetoothLEDevice and optionally releases the managed resources</summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// The reset event is closed only once, but the base dispose still runs on every call.
			if (!this.disposed)
			{
				this.characteristicsResetEvent?.Close();
				this.characteristicsResetEvent = null;
				this.disposed = true;
			}

			base.Dispose(disposing);
		}

		#endregion Methods

		#region Events

		public event EventHandler<ByteArrayEventArgs> DataAvailable;

		protected void OnDataAvailable(ByteArrayEventArgs e)
		{
			if (this.DataAvailable != null)
			{
				this.DataAvailable(this, e);
			}
		}

		public event EventHandler DeviceConnected;

		protected void OnDeviceConnected(EventArgs e)
		{
			if (this.DeviceConnected != null)
			{
				this.DeviceConnected(this, e);
			}
		}

		public event EventHandler DeviceDisconnected;

		protected void OnDeviceDisconnected(EventArgs e)
		{
			if (this.DeviceDisconnected != null)
			{
				this.DeviceDisconnected(this, e);
			}
		}

		#endregion Events
	}
}
