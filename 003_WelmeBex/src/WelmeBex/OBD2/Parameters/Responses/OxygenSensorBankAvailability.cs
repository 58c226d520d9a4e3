using System;

namespace WelmeBex.OBD2.Parameters.Responses
{
    /// <summary>
    /// Holds one bank's presence flags for up to four oxygen sensors, where each flag reports
    /// whether that sensor position is fitted.
    /// </summary>
    public class OxygenSensorBankAvailability
    {
        public bool Sensor1
        {
            get;
        }

        public bool Sensor2
        {
            get;
        }

        public bool Sensor3
        {
            get;
        }

        public bool Sensor4
        {
            get;
        }

        private readonly Boolean sensor1;

        private readonly Boolean sensor2;

        private readonly Boolean sensor3;

        private readonly Boolean sensor4;
    }
}
