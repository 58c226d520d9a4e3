using WelmeBex.Core.Graphics;
using WelmeBex.Utilities.Locations;

namespace WelmeBex.AppCore.Maps;

/// <summary>
/// A log's route drawn on a map a point at a time.
/// </summary>
public static class MapRendererExtensions
{
    /// <summary>
    /// Shows a new line from the point (latitude first), which later points extend.
    /// </summary>
    public static IPolyline AddPolyline(this IMapRenderer mapRenderer, double latitude, double longitude)
    {
        var polyline = mapRenderer.CreatePolyline(Color.Red, 3);
        polyline.Add(latitude, longitude);
        mapRenderer.AddPolyline(polyline);
        return polyline;
    }

    /// <summary>
    /// Centres the map on the route's latest point.
    /// </summary>
    public static void FinalizeLocation(this IMapRenderer mapRenderer, Location location) => mapRenderer.MoveToRegion(location, new Distance(1000));
}
