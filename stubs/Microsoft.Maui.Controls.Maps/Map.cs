// Stands in for Microsoft.Maui.Controls.Maps (package not served here; a map needs a platform's
// map view): the map is a plain view that holds what it shows (its region, type, pins and lines,
// the traffic and user layers) for the app to set and read; nothing draws it.
using System.Collections.ObjectModel;
using Microsoft.Maui.Maps;

namespace Microsoft.Maui.Controls.Maps
{
    public class Map : View
    {
        public MapType MapType { get; set; }

        public bool IsTrafficEnabled { get; set; }

        public bool IsShowingUser { get; set; }

        public ObservableCollection<Pin> Pins { get; } = [];

        public ObservableCollection<MapElement> MapElements { get; } = [];

        /// <summary>
        /// The region last moved to; null until the map is moved.
        /// </summary>
        public MapSpan? VisibleRegion { get; private set; }

        public void MoveToRegion(MapSpan mapSpan) => VisibleRegion = mapSpan;
    }

    public class Pin : Element
    {
        public Location Location { get; set; } = new();

        public string Label { get; set; } = string.Empty;

        public string? Address { get; set; }
    }

    public abstract class MapElement : Element
    {
        public Color StrokeColor { get; set; } = Colors.Black;

        public float StrokeWidth { get; set; }
    }

    public class Polyline : MapElement
    {
        public IList<Location> Geopath { get; } = new ObservableCollection<Location>();
    }
}

namespace Microsoft.Maui.Maps
{
    public enum MapType
    {
        Street,
        Satellite,
        Hybrid,
    }

    /// <summary>
    /// A region of the map: its center and the degrees of latitude and longitude it spans.
    /// </summary>
    public class MapSpan(Location center, double latitudeDegrees, double longitudeDegrees)
    {
        public Location Center { get; } = center;

        public double LatitudeDegrees { get; } = latitudeDegrees;

        public double LongitudeDegrees { get; } = longitudeDegrees;

        /// <summary>
        /// The region around the center that spans the radius in every direction (about 111.32 km a
        /// degree of latitude, and less a degree of longitude away from the equator).
        /// </summary>
        public static MapSpan FromCenterAndRadius(Location center, Distance radius)
        {
            double latitudeDegrees = 2 * radius.Kilometers / 111.32;
            double longitudeDegrees = latitudeDegrees / Math.Max(Math.Cos(center.Latitude * Math.PI / 180), 0.0001);
            return new MapSpan(center, latitudeDegrees, Math.Min(longitudeDegrees, 360));
        }
    }

    public readonly record struct Distance(double Meters)
    {
        public double Kilometers => Meters / 1000;

        public static Distance FromKilometers(double kilometers) => new(kilometers * 1000);
    }
}
