namespace WelmeBex.Utilities.TripManagement;

/// <summary>
/// A position a trip passed, in degrees, and when.
/// </summary>
public class TripRoutePoint
{
    public DateTime Time { get; set; }

    public double Latitude { get; set; }

    public double Longitude { get; set; }
}
