namespace WelmeBex.OBD2
{
    /// <summary>
    /// The kinds of reading a PID is: General for the vehicle's standard (SAE) readings.
    /// </summary>
    [Flags]
    public enum KeyType
    {
        General = 1,
    }
}

namespace WelmeBex.OBD2.Parameters
{
    public abstract partial class PID
    {
        /// <summary>
        /// General for an SAE PID, which the vehicle's ECUs answer by a request of their own.
        /// </summary>
        public KeyType KeyType => PIDType == PIDType.SAE ? KeyType.General : default;

        /// <summary>
        /// A specialty reading is not a value on a scale (a status, a bit set or a text).
        /// </summary>
        public bool IsSpecialty => !IsNumeric;

        /// <summary>
        /// The bytes of the request that names the PID: the mode (01) and the PID number.
        /// </summary>
        public byte[] PartialPidBytes => [0x01, (byte)Number];
    }
}
