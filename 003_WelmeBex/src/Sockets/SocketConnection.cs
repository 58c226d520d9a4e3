/*
 * Opens a serial-port-profile Bluetooth connection to the device named by the record, using one
 * BluetoothClient at a time. OpenAsync checks, in order, that a record exists, that its address is
 * present, and that no connection is already open. It then replaces the client and connects by
 * numeric address.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;

using Results;
using Tokens;
using App.Core;

namespace Sockets
{
    internal class SocketConnection : AdapterLink
    {
        private DeviceRecord record;

        private BluetoothClient client;

        public SocketConnection(AdapterOptions options) : base(options)
        {
        }

        public override void Dispose()
        {
            // The field is cleared before disposing, so client never refers to a disposed object,
            // and a second call does nothing.
            BluetoothClient existing = client;
            client = null;
            if (existing != null)
            {
                existing.Dispose();
            }
        }

        public override async Task OpenAsync(CancellationToken cancellationToken)
        {
            if (record == null)
            {
                throw new Exception(ResourceLookup.ConnectionNotConfigured());
            }
            if (AddressValue.AreEqual(record.Device?.Address, null))
            {
                throw new Exception(ResourceLookup.DeviceAddressMissing());
            }
            if (IsOpen)
            {
                throw new Exception(ResourceLookup.AlreadyConnected());
            }
            // Any leftover client from an earlier failed attempt is released before the new one is
            // created.
            Dispose();
            client = new BluetoothClient();
            BluetoothAddress address = new BluetoothAddress(record.Device.Address.Value);
            await client.ConnectAsync(address, BluetoothService.SerialPort);

            if (IsOpen)
            {
                // Auto-connect is enabled only when the connect actually left the link open.
                record.Device.AutoConnect = true;
            }
        }
    }
}
