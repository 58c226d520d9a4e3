/*
 * Describes a classic Bluetooth device by display name, address and auto-connect flag. The address
 * is fixed at construction, while Name and AutoConnect stay changeable. SocketConnection sets
 * AutoConnect to true after a successful open.
 */
using System.Diagnostics;

using InTheHand.Net;
using InTheHand.Net.Bluetooth;

namespace Sockets
{
    /// <summary>
    /// Represents a reference to a Bluetooth device.
    /// </summary>
    public partial class BluetoothDeviceInfo
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly AddressValue address;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool autoConnect;

        /// <summary>
        /// Constructor for Bluetooth device tokens.
        /// </summary>
        /// <param name="name">Display name of the device.</param>
        /// <param name="address">How the device for this token is or would be identified.</param>
        /// <param name="autoConnect">Whether this token should auto-connect to an available device of the identification.</param>
        public BluetoothDeviceInfo(string name, AddressValue address, bool autoConnect)
        {
            // Name and AutoConnect are set through their properties rather than their fields,
            // unlike the readonly address.
            Name = name;
            this.address = address;
            AutoConnect = autoConnect;
        }

        /// <summary>
        /// Text representation of this Bluetooth token.
        /// </summary>
        /// <returns>Text representation of this Bluetooth token.</returns>
        public override string ToString() => Name;
    }
}
