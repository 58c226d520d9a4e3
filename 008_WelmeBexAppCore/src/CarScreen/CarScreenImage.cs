/*
 * Names the icons a car screen item can show. Multiword members carry a Description with spaced
 * text, but saved files store the member name, so renaming a member changes what loads.
 */
using System.ComponentModel;

namespace WelmeBex.AppCore.CarScreen
{
    public enum CarScreenImage
    {
        List,
        Information,
        [Description("Fuel Pump")]
        FuelPump,
        Warning,
        Car,
        Truck,
        Suv,
        [Description("EV Charger")]
        EVCharger,
        Transmission,
        Oil,
        [Description("Steering Wheel")]
        SteeringWheel,
        Battery,
        [Description("Tire Pressure")]
        TirePressure,
        Location,
        Road,
        Trip,
        Temperature
    }
}
