/*
 * Event data for a vehicle ID string, which is readable publicly but set only inside the class.
 */
using System;

namespace WelmeBex.OBD2.Enhanced
{
    public class VehicleIdEventArgs : EventArgs
    {
        public VehicleIdEventArgs(string vehicleId)
        {
        }

        public string VehicleId { get; private set; }
    }
}
