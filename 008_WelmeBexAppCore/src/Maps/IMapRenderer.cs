using WelmeBex.Core.Graphics;
using WelmeBex.OBD2.ECU;
using WelmeBex.Utilities.Locations;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

namespace WelmeBex.AppCore.Maps
{
    /// <summary>
    /// Interface used to render a map in the user interface.
    /// </summary>
    public interface IMapRenderer
    {
        /// <summary>
        /// The size of the polyline's stroke width.
        /// </summary>
        float PolylineStrokeWidth { get; }
        /// <summary>
        /// The default polyline stroke color.
        /// </summary>
        Color DefaultPolylineColor { get; }
        /// <summary>
        /// Centers the map to the specified location.
        /// </summary>
        /// <param name="center">The center location.</param>
        /// <param name="radius">The radius which the center location resides in.</param>
        void MoveToRegion(Location center, Distance radius);

        /// <summary>
        /// Centers the map to the specified location asynchronously.
        /// </summary>
        /// <param name="center">The location to center the map on.</param>
        /// <param name="radius">The radius to which the map shows the area around the location.</param>
        Task MoveToRegionAsync(Location center, Distance radius);

        /// <summary>
        /// Centers the map at a geographical center between the two specified locations.
        /// </summary>
        /// <param name="coordinate1">The first location.</param>
        /// <param name="coordinate2">The second location.</param>
        /// <param name="spanZoomLevel">Represents the zoom level. For instance, a zoom level of 2 will show twice as much distance than a zoom level no of 1.</param>
        void MoveToRegion(Location coordinate1, Location coordinate2, double spanZoomLevel = 1);

        /// <summary>
        /// Sets the map's type.
        /// </summary>
        /// <param name="mapDisplayMode">The map's display mode.</param>
        void SetMapType(MapDisplayMode mapDisplayMode);

        /// <summary>
        /// Clear all pins and polylines.
        /// </summary>
        Task ClearAsync();
        /// <summary>
        /// Creates a map pin based on the specified data.
        /// </summary>
        /// <param name="location">The pin's location.</param>
        /// <param name="label">The pin's label.</param>
        /// <param name="color">The pin's color.</param>
        /// <param name="address">The pin's address, if any.</param>
        /// <param name="action">The action that will be performed if the pin is tapped or clicked.</param>
        /// <returns>The new map pin.</returns>
        IMapPin CreatePin(Location location, string label, MapPinColor color, string address = null, MapPinAction action = MapPinAction.None);
        /// <summary>
        /// Creates a map pin that displays the specified image, instead of the typical marker.
        /// </summary>
        /// <param name="location">The pin's location.</param>
        /// <param name="label">The pin's label.</param>
        /// <param name="imageSource">The image's source.</param>
        /// <param name="address">The pin's address, if any.</param>
        /// <param name="action">The action that will be performed if the pin is tapped or clicked.</param>
        /// <returns>The new map pin.</returns>
        IMapPin CreateImagePin(Location location, string label, string imageSource, string address = null, MapPinAction action = MapPinAction.None);
        /// <summary>
        /// Adds an <see cref="IMapPin"/> to the renderer which will be displayed on-screen. In addition, the map will be adjusted so that the pin is visible.
        /// </summary>
        /// <param name="pin">The map pin to display on-screen.</param>
        void AddPin(IMapPin pin);
        /// <summary>
        /// Removes a pin previously added with AddPin or AddPinsAsync from the map.
        /// </summary>
        void RemovePin(IMapPin pin);
        /// <summary>
        /// Moves an existing pin to a new location; a null label leaves the pin's current label
        /// unchanged.
        /// </summary>
        void UpdatePin(IMapPin pin, Location location, string label = null);

        /// <summary>
        /// Adds several pins in one asynchronous pass, for bulk loads where adding one at a time
        /// through AddPin would be slow.
        /// </summary>
        Task AddPinsAsync(IEnumerable<IMapPin> pin);
        /// <summary>
        /// Removes only the pins; polylines stay on the map, unlike ClearAsync, which removes both.
        /// </summary>
        Task ClearPinsAsync();

        /// <summary>
        /// Creates a polyline that is not yet on the map; call AddPolyline or AddPolylinesAsync to
        /// show it.
        /// </summary>
        IPolyline CreatePolyline(Color strokeColor, float strokeWidth);
        /// <summary>
        /// Displays a polyline created by CreatePolyline; points added afterwards extend the same
        /// line.
        /// </summary>
        void AddPolyline(IPolyline polyline);

        /// <summary>
        /// Adds many polylines asynchronously; the token lets a caller stop a long route load
        /// partway through.
        /// </summary>
        Task AddPolylinesAsync(IEnumerable<IPolyline> polylines, CancellationToken cancellationToken);

        /// <summary>
        /// The map's type; setting it is SetMapType.
        /// </summary>
        MapDisplayMode MapDisplayMode { get; set; }

        bool TrafficEnabled { get; set; }

        /// <summary>
        /// Shows the user's position and the path the user drove.
        /// </summary>
        bool IsShowingUser { get; set; }

        /// <summary>
        /// The radius, in miles, the map shows around the user's location.
        /// </summary>
        double FilteredRadius { get; }

        /// <summary>
        /// Puts the user at the position; a user's position extends the user's path, and centering
        /// moves the map there.
        /// </summary>
        Task SetPosition(LatLon position, bool center);

        void SetUserHeading(double heading);

        /// <summary>
        /// Centers the map on the user's position, the radius in kilometres around it.
        /// </summary>
        Task CenterAndZoomOnMyLocation(double radius);

        /// <summary>
        /// Draws the log's path, each point in the colour of its value against the maximum.
        /// </summary>
        Task DisplayColorPath(List<LocationPoint> locations);

        /// <summary>
        /// Removes the drawn path.
        /// </summary>
        Task ClearPath();

        /// <summary>
        /// Removes the user's path.
        /// </summary>
        Task ClearUserPath();
    }

    /// <summary>
    /// A sequence of connected points drawn as one line on the map.
    /// </summary>
    public interface IPolyline
    {
        /// <summary>
        /// The most recently added point, used to continue a route from where it ended.
        /// </summary>
        Location LastLocation { get; }

        /// <summary>
        /// Appends a point in degrees, latitude first and longitude second; swapping them misplaces
        /// the line.
        /// </summary>
        void Add(double latitude, double longitude);
    }
}
