/*
 * Lists CAN bus pin choices, with Unknown set well apart from the rest.
 */
using System.Reflection;

namespace WelmeBex.OBD2.Enhanced
{
    [Obfuscation(Exclude = false)]
    public enum CANBusPins
    {
        None,
        Pins_6_14,
        Pins_3_11,
        /// <summary>
        /// The other members take 0, 1 and 2, so 0x1000 cannot clash with them.
        /// </summary>
        Unknown = 0x1000
    }
}
