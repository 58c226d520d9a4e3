/*
 * Immutable presence flags for two oxygen sensors of one bank. OxygenSensorsPresentPIDResponse2
 * builds four of these from consecutive bit pairs, with Sensor1 taken from the lower bit of each
 * pair.
 */
namespace WelmeBex.OBD2.Parameters.Responses
{
    public class OxygenSensorBankAvailability2
    {
        internal OxygenSensorBankAvailability2(bool sensor1, bool sensor2)
        {
            this.sensor1 = sensor1;
            this.sensor2 = sensor2;
        }

        public bool Sensor1
        {
            get => this.sensor1;
        }

        public bool Sensor2
        {
            get => this.sensor2;
        }

        private readonly bool sensor1;

        private readonly bool sensor2;
    }
}
