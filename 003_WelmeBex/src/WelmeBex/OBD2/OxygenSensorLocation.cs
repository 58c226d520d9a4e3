/*
 * Describes one oxygen sensor position: a one-bit location mask, a text and whether the vehicle
 * reports the sensor present. Service 05 builds eight of them with masks 1 << 0 through 1 << 7.
 */
using System.Diagnostics.CodeAnalysis;
using WelmeBex.OBD2.Parameters.Decoders;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2
{
    public class OxygenSensorLocation {
        private readonly int oxygenSensorLocationMask;
        private readonly string description;
        private readonly bool isAvailable;

        internal OxygenSensorLocation(int oxygenSensorLocationMask, string description, bool isAvailable)
        {
            this.oxygenSensorLocationMask = oxygenSensorLocationMask;
            this.description = description;
            this.isAvailable = isAvailable;
        }

        internal int OxygenSensorLocationMask => oxygenSensorLocationMask;

        public int OxygenSensorNumber
        {
            get
            {
                // Worked out again on each read by OxygenSensorDecoder from the mask, rather than
                // stored.
                return OxygenSensorDecoder.DecodeOxygenSensorNumberFromBinaryLocation(oxygenSensorLocationMask);
            }
        }

        public string Description => description;

        public bool Available => isAvailable;
    }
}
