/*
 * Identifies a discovered BLE device together with its signal strength and auto-connect choice.
 * Equality and hashing depend only on Identifier, so two instances for the same device match in
 * sets and dictionaries even when their signal strengths differ.
 */
using App.Core;
using System.Diagnostics;
using InTheHand.Bluetooth;

namespace App.Bluetooth
{
	internal partial class DeviceIdentity : DeviceKeyBase
    {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly BluetoothDevice device;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly int signalStrength;

		/// <summary>
		/// Unlike the readonly fields set in the constructor, flagged and connected can change
		/// after construction.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool flagged;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool connected;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly bool autoConnect;

		internal DeviceIdentity(BluetoothDevice device, int signalStrength, bool autoConnect)
		{
			this.device = device;
			this.signalStrength = signalStrength;
			this.autoConnect = autoConnect;
		}

        /// <summary>
        /// Text representation of the BLE device token.
        /// </summary>
        /// <returns></returns>
        public override string ToString() => DisplayName;

        /// <summary>
        /// Create hash code for BLE device token.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode() => Identifier.GetHashCode();

        /// <summary>
        /// Determines equality for two BLE device tokens.
        /// </summary>
        /// <param name="obj">Device token this compared to.</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Same reference is equal without reading Identifier.
            if (obj == (object)this)
            {
                return true;
            }
            // Any other type, including null, yields false. Subclasses pass the cast and are
            // compared by Identifier.
            DeviceIdentity other = obj as DeviceIdentity;
            if (other != null)
            {
                return Identifier == other.Identifier;
            }
            return false;
        }
    }
}
