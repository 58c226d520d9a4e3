using WelmeBex.Utilities.Locations;

namespace WelmeBex.AppCore.Maps
{
    /// <summary>
    /// Map pin interface.
    /// </summary>
    /// <remarks>
    /// Defines the operations needed for a map pin
    /// </remarks>
    public interface IMapPin
    {
        /// <summary>
        /// Returns the pin location
        /// </summary>
        Location PinLocation { get; }

        /// <summary>
        /// Returns the map action to perform when the map pin is pressed
        /// </summary>
        MapPinAction Action { get; }
    }
}
