/*
 * Base class for the responses that report which oxygen sensors are present, with one bit per
 * sensor in a single byte. Subclasses choose the layout by passing a sensors-per-bank count to
 * Locations through GetAllSensorLocations. The available locations are then filtered from that
 * list and joined into ValueDescription, so the text and the per-bank properties rely on the same
 * bits.
 */
using System;
using System.Collections.Generic;

namespace WelmeBex.OBD2.Parameters.Responses
{
    public abstract class OxygenSensorsPresentBasePIDResponse : PIDResponse
    {
        internal OxygenSensorsPresentBasePIDResponse(PID pid, DateTime timeStamp, double numericValue)
            : base(pid, timeStamp, numericValue)
        {
        }

        /// <summary>
        /// One location for each bit of the response byte, bit 0 first, described by its bank and
        /// sensor for a layout of that many sensors a bank.
        /// </summary>
        protected List<OxygenSensorLocation> Locations(int sensorsPerBank)
        {
            var locations = new List<OxygenSensorLocation>();
            for (int bit = 0; bit < 8; bit++)
            {
                // The mask is 1 << bit, and the presence flag is tested against the truncated
                // ValueMetric. Bit 5 is described as Bank 2 Sensor 2 with four sensors a bank, and
                // as Bank 3 Sensor 2 with two.
                locations.Add(new OxygenSensorLocation(1 << bit, $"Bank {bit / sensorsPerBank + 1} Sensor {bit % sensorsPerBank + 1}", ((int)this.ValueMetric & (1 << bit)) != 0));
            }
            return locations;
        }

        /// <summary>
        /// Keeps the locations whose Available flag Locations set from ValueMetric, in bit order.
        /// </summary>
        public List<OxygenSensorLocation> GetAvailableSensorLocations() => this.GetAllSensorLocations().FindAll(location => location.Available);

        public override string ValueDescription
        {
            get
            {
                // For bits 0 and 1 with four sensors a bank this builds "Sensors: Bank 1 Sensor 1,
                // Bank 1 Sensor 2".
                List<OxygenSensorLocation> availableSensors = this.GetAvailableSensorLocations();

                if (availableSensors.Count == 0)
                    return "";

                string s = availableSensors.Count == 1 ? "Sensor:" : "Sensors:";

                for (int i = 0; i < availableSensors.Count; i++)
                {
                    if (i > 0)
                        s += ",";

                    s = s + " " + availableSensors[i].Description;
                }

                return s;
            }
        }

        public override bool HasValueDescription
        {
            get
            {
                // True even when no sensor is present and ValueDescription is empty.
                return true;
            }
        }


        public abstract List<OxygenSensorLocation> GetAllSensorLocations();
    }
}
