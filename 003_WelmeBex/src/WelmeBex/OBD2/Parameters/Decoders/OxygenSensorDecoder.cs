using System.Numerics;

namespace WelmeBex.OBD2.Parameters.Decoders
{
    /// <summary>
    /// Decodes the oxygen sensor locations of SAE J1979 (PID 13 and Service 05): one bit a sensor,
    /// bit 0 bank 1 sensor 1 up to bit 7.
    /// </summary>
    internal static class OxygenSensorDecoder
    {
        /// <summary>
        /// The number of the sensor whose bit is set, 1 for bit 0.
        /// </summary>
        internal static int DecodeOxygenSensorNumberFromBinaryLocation(int oxygenSensorLocationMask)
        {
            return BitOperations.Log2((uint)oxygenSensorLocationMask) + 1;
        }
    }
}
