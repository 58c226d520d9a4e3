using WelmeBex.OBD2.ECU;

namespace WelmeBex.Utilities.Locations;

/// <summary>
/// A point of a logged route with the value of the logged item shown there, and the item's
/// largest value to scale its colour against.
/// </summary>
public class LocationPoint(LatLon latLon, int logItemValue, double maximumValue)
{
    public LatLon LatLon { get; } = latLon;

    public int LogItemValue { get; set; } = logItemValue;

    public double MaximumValue { get; } = maximumValue;
}
