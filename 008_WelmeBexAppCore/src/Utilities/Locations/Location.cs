using WelmeBex.OBD2.ECU;

namespace WelmeBex.Utilities.Locations;

/// <summary>
/// A position fix: where, and the heading in degrees.
/// </summary>
public class Location(LatLon latLon, double gpsHeading = 0)
{
    public LatLon LatLon { get; } = latLon;

    public double GpsHeading { get; } = gpsHeading;
}

/// <summary>
/// A length on the map, in metres.
/// </summary>
public readonly record struct Distance(double Meters);
