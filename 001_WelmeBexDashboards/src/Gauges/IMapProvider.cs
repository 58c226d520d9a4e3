using WelmeBex.Utilities;
using Microsoft.Maui.Controls;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Map provider
    /// </summary>
    public interface IMapProvider
    {
        /// <summary>
        /// Sets the center location.
        /// </summary>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        void SetCenterLocation(double latitude, double longitude);
        /// <summary>
        /// Sets the type of the map.
        /// </summary>
        /// <param name="mapDisplayMode">The map display mode.</param>
        void SetMapType(MapDisplayMode mapDisplayMode);
        /// <summary>
        /// Gets the map.
        /// </summary>
        /// <value>
        /// The map.
        /// </value>
        View Map { get; }
        /// <summary>
        /// Creates the overlay view.
        /// </summary>
        /// <returns></returns>
        View CreateOverlayView();
        /// <summary>
        /// Called when [container view loaded].
        /// </summary>
        void OnContainerViewLoaded();
        /// <summary>
        /// Centres the map on a location and marks it there.
        /// </summary>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        /// <param name="removeOtherMarkers">True to remove the markers set before, so only this location is marked.</param>
        void CenterAndMarkLocation(double latitude, double longitude, bool removeOtherMarkers);
        /// <summary>
        /// Removes every marker from the map.
        /// </summary>
        void RemoveAllMarkers();
    }
}
