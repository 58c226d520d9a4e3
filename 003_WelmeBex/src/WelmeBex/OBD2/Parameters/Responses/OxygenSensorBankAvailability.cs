/*
 * Immutable presence flags for up to four oxygen sensors of one bank.
 * OxygenSensorsPresentPIDResponse builds one instance from bits 0 to 3 of its byte and another
 * from bits 4 to 7, so Sensor1 corresponds to the lowest bit of each group. The values are set
 * only in the internal constructor and exposed through getters.
 */
using System;

namespace WelmeBex.OBD2.Parameters.Responses
{
    public class OxygenSensorBankAvailability
    {
        internal OxygenSensorBankAvailability(bool sensor1, bool sensor2, bool sensor3, bool sensor4)
        {
            this.sensor1 = sensor1;
            this.sensor2 = sensor2;
            this.sensor3 = sensor3;
            this.sensor4 = sensor4;
        }

        public bool Sensor1
        {
            get => this.sensor1;
        }

        public bool Sensor2
        {
            get => this.sensor2;
        }

        public bool Sensor3
        {
            get => this.sensor3;
        }

        public bool Sensor4
        {
            get => this.sensor4;
        }

        private readonly Boolean sensor1;

        private readonly Boolean sensor2;

        private readonly Boolean sensor3;

        private readonly Boolean sensor4;
    }
}
