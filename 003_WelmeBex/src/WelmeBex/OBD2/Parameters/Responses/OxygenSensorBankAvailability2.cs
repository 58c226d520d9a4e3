namespace WelmeBex.OBD2.Parameters.Responses
{
    /// <summary>
    /// Holds one bank's presence flags for only two sensor positions.
    /// </summary>
    public class OxygenSensorBankAvailability2
    {
        public bool Sensor1
        {
            get;
        }

        public bool Sensor2
        {
            get;
        }

        private readonly bool sensor1;

        private readonly bool sensor2;
    }
}
