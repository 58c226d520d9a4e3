/*
 * Event data carrying an integer vehicle identifier, fixed at construction and publicly read-only.
 */
using System;

namespace WelmeBex.OBD2.Enhanced
{
    public class VehicleIdEventArgs : EventArgs
    {
        public VehicleIdEventArgs(int vehicleId)
        {
            this.VehicleId = vehicleId;
        }

        public int VehicleId { get; private set; }
    }
}
