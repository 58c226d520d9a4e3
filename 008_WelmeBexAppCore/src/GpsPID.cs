namespace WelmeBex.AppCore;

/// <summary>
/// A GPS column of a log: its values hold the latitude and the longitude, separated by a space.
/// </summary>
public record GpsPID(string PID, MeasurementType MeasurementType)
{
    /// <summary>
    /// The column's name in the log.
    /// </summary>
    public string Pid => PID;
}

/// <summary>
/// The GPS data a log can hold.
/// </summary>
public static class SupportedData
{
    public static GpsPID GpsAltitudePID { get; } = new("GPS", MeasurementType.Metric);

    public static GpsPID GpsLatitudePID { get; } = new("GPS Latitude", MeasurementType.Metric);

    public static GpsPID GpsLongitudePID { get; } = new("GPS Longitude", MeasurementType.Metric);
}

public enum MeasurementType
{
    Metric,
    Imperial
}
