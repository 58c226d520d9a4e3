/*
 * Reads the oxygen-sensors-present byte with two sensors a bank across four banks. It exposes four
 * OxygenSensorBankAvailability2 objects and, through the base class, eight described locations
 * built from the same bits. Each bank takes one consecutive pair of bits, lower bit first.
 */
using System;
using System.Collections.Generic;
namespace WelmeBex.OBD2.Parameters.Responses
{
    public class OxygenSensorsPresentPIDResponse2 : OxygenSensorsPresentBasePIDResponse
    {
        /// <summary>
        /// Per SAE J1979 (PID 1D) each pair of bits, from bit 0, is one bank's sensors 1 and 2.
        /// </summary>
        internal OxygenSensorsPresentPIDResponse2(PID pid, DateTime timeStamp, double numericValue)
            : base(pid, timeStamp, numericValue)
        {
            // Truncates the value; bits above 7 are never tested.
            int bits = (int)numericValue;
            // 0x05 sets bits 0 and 2, so sensor 1 is present in bank 1 and in bank 2.
            this.bank1 = new OxygenSensorBankAvailability2((bits & 0x01) != 0, (bits & 0x02) != 0);
            this.bank2 = new OxygenSensorBankAvailability2((bits & 0x04) != 0, (bits & 0x08) != 0);
            this.bank3 = new OxygenSensorBankAvailability2((bits & 0x10) != 0, (bits & 0x20) != 0);
            this.bank4 = new OxygenSensorBankAvailability2((bits & 0x40) != 0, (bits & 0x80) != 0);
        }

        /// <summary>
        /// Two sensors a bank makes bit 6 read as Bank 4 Sensor 1, which agrees with Bank4.Sensor1.
        /// </summary>
        public override List<OxygenSensorLocation> GetAllSensorLocations() => this.Locations(2);

        public OxygenSensorBankAvailability2 Bank1
        {
            get => this.bank1;
        }

        public OxygenSensorBankAvailability2 Bank2
        {
            get => this.bank2;
        }

        public OxygenSensorBankAvailability2 Bank3
        {
            get => this.bank3;
        }

        public OxygenSensorBankAvailability2 Bank4
        {
            get => this.bank4;
        }

        private readonly OxygenSensorBankAvailability2 bank1;

        private readonly OxygenSensorBankAvailability2 bank2;

        private readonly OxygenSensorBankAvailability2 bank3;

        private readonly OxygenSensorBankAvailability2 bank4;
    }
}
