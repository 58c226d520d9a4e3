/*
 * Holds two read-only integer CAN baud-rate fields, BR125K and BR500K.
 */
namespace WelmeBex.OBD2.Enhanced
{
    internal static class CANBaudRates
    {
        internal static readonly int BR125K;
        internal static readonly int BR500K;
    }
}
