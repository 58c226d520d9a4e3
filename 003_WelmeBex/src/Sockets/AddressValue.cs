/*
 * Holds a Bluetooth address as a 64-bit unsigned number. A BluetoothAddress is converted with
 * ToUInt64, so both constructors end in the same stored value. Equality and hash code follow that
 * value only.
 */
using System.Diagnostics;
using InTheHand.Net;

namespace Sockets
{
    /// <summary>
    /// Address of a Bluetooth device.
    /// </summary>
    public partial class AddressValue
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ulong value;

        /// <summary>
        /// Constructor for BT addressing service.
        /// </summary>
        /// <param name="address">Address of the BT module.</param>
        internal AddressValue(BluetoothAddress address)
            : this(address.ToUInt64())
        {
        }

        /// <summary>
        /// Constructor for BT addressing service.
        /// </summary>
        /// <param name="value">Address of the BT module.</param>
        public AddressValue(ulong value)
        {
            // Any ulong is accepted; no range check is made here.
            this.value = value;
        }

        /// <summary>
        /// Text representation of the module address.
        /// </summary>
        /// <returns></returns>
        public override string ToString() => Format();

        /// <summary>
        /// Hash code description of the module token.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode() => Value.GetHashCode();

        /// <summary>
        /// Equality of module addresses.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Null or a non-AddressValue object compares unequal. Two separate instances holding
            // the same number compare equal.
            AddressValue other = obj as AddressValue;
            if (other != null)
            {
                return Value == other.Value;
            }
            return false;
        }
    }
}
