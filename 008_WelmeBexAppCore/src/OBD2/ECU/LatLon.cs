namespace WelmeBex.OBD2.ECU;

/// <summary>
/// A position in degrees.
/// </summary>
public readonly record struct LatLon(double Latitude, double Longitude)
{
    /// <summary>
    /// No position was had.
    /// </summary>
    public bool IsZero() => Latitude == 0 && Longitude == 0;
}
