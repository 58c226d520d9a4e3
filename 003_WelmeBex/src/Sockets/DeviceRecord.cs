/*
 * Holds the classic Bluetooth device whose address SocketConnection reads when it opens; the
 * device is fixed at construction.
 */
using System.Diagnostics;

using Results;

namespace Sockets
{
    public class DeviceRecord : ConnectionResult
    {
        /// <summary>
        /// The Bluetooth Device Token to connect to when the connection is opened.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly BluetoothDeviceInfo device;

        public DeviceRecord(BluetoothDeviceInfo device)
        {
            this.device = device;
        }
    }
}
