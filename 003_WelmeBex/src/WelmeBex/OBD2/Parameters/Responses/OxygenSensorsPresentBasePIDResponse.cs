using System.Collections.Generic;

namespace WelmeBex.OBD2.Parameters.Responses
{
    public abstract class OxygenSensorsPresentBasePIDResponse : PIDResponse
    {
        /// <summary>
        /// Lists the available sensors, with a plural label when more than one is present, e.g.
        /// "Sensors: X, Y" for two locations.
        /// </summary>
        public override string ValueDescription
        {
            get
            {
                List<OxygenSensorLocation> availableSensors = this.GetAvailableSensorLocations();

                // With no sensors present the description is an empty string rather than a bare
                // label.
                if (availableSensors.Count == 0)
                    return "";

                string s = availableSensors.Count == 1 ? "Sensor:" : "Sensors:";

                for (int i = 0; i < availableSensors.Count; i++)
                {
                    // The comma goes before every entry except the first, so the list never ends
                    // with a trailing comma.
                    if (i > 0)
                        s += ",";

                    s = s + " " + availableSensors[i];
                }

                return s;
            }
        }

        public override bool HasValueDescription
        {
            get
            {
                return true;
            }
        }

        public abstract List<OxygenSensorLocation> GetAvailableSensorLocations();

        public abstract List<OxygenSensorLocation> GetAllSensorLocations();
    }
}
