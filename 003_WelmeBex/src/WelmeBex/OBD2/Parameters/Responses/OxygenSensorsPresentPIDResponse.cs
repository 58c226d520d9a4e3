/*
 * Reads the oxygen-sensors-present byte with four sensors a bank. It exposes the byte both as two
 * OxygenSensorBankAvailability objects and, through the base class, as eight described locations.
 * Both views decode the same low eight bits.
 */
using System;
using System.Collections.Generic;
namespace WelmeBex.OBD2.Parameters.Responses
{
    public class OxygenSensorsPresentPIDResponse : OxygenSensorsPresentBasePIDResponse
    {
        /// <summary>
        /// Per SAE J1979 (PID 13) bits 0 to 3 are bank 1's sensors 1 to 4, bits 4 to 7 bank 2's.
        /// </summary>
        internal OxygenSensorsPresentPIDResponse(PID pid, DateTime timeStamp, double numericValue)
            : base(pid, timeStamp, numericValue)
        {
            // The cast truncates the value, and only bits 0 to 7 are tested: 0x13 marks bank 1
            // sensors 1 and 2 and bank 2 sensor 1.
            int bits = (int)numericValue;
            this.bank1 = new OxygenSensorBankAvailability((bits & 0x01) != 0, (bits & 0x02) != 0, (bits & 0x04) != 0, (bits & 0x08) != 0);
            this.bank2 = new OxygenSensorBankAvailability((bits & 0x10) != 0, (bits & 0x20) != 0, (bits & 0x40) != 0, (bits & 0x80) != 0);
        }

        /// <summary>
        /// Four sensors a bank makes bit 4 read as Bank 2 Sensor 1, which agrees with
        /// Bank2.Sensor1.
        /// </summary>
        public override List<OxygenSensorLocation> GetAllSensorLocations() => this.Locations(4);

        public OxygenSensorBankAvailability Bank1
        {
            get => this.bank1;
        }

        public OxygenSensorBankAvailability Bank2
        {
            get => this.bank2;
        }

        private readonly OxygenSensorBankAvailability bank1;

        private readonly OxygenSensorBankAvailability bank2;
    }
}
