/*
 * Event data holding a vehicle id as a string; the int constructor formats with the invariant
 * culture, so 1234 becomes "1234".
 */
using System;

namespace WelmeBex.OBD2.Enhanced;

public class VehicleIdEventArgs : EventArgs
{
    public VehicleIdEventArgs(int vehicleId)
        : this(vehicleId.ToString(System.Globalization.CultureInfo.InvariantCulture))
    {
    }

    public VehicleIdEventArgs( string vehicleId )
    {
        VehicleId = vehicleId;
    }

    public string VehicleId { get; private set; }
}
