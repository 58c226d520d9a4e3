/*
 * Abstract generic PID response whose subclasses report available and all possible oxygen sensor
 * locations.
 */
using System.Collections.Generic;

namespace WelmeBex.OBD2.Parameters.Responses
{
    public abstract class OxygenSensorsPresentGenericPIDResponse : GenericPIDResponse
    {
        public abstract List<OxygenSensorLocation> GetAvailableSensorLocations();
        public abstract List<OxygenSensorLocation> GetAllSensorLocations();

        public OxygenSensorsPresentGenericPIDResponse(PID pid)
            : base(pid, default, 0)
        {
        }
    }
}
