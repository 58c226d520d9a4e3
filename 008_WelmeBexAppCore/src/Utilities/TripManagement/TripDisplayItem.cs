using System.Globalization;

namespace WelmeBex.Utilities.TripManagement;

/// <summary>
/// A choice of trips whose statistics are shown: the trips of a day.
/// </summary>
public class TripDisplayItem(object content, IReadOnlyList<Trip> trips)
{
    public object Content { get; } = content;

    public IReadOnlyList<Trip> Trips { get; } = trips;

    public override string ToString() => Content.ToString();

    /// <summary>
    /// The same choice (all trips, or the trips of that day) however often the trips are read.
    /// </summary>
    public override bool Equals(object obj) => obj is TripDisplayItem item && Equals(item.Content, Content);

    public override int GetHashCode() => Content.GetHashCode();
}

/// <summary>
/// Every trip of the vehicle, by start time.
/// </summary>
public class AllTripsDisplayItem(Dictionary<DateTime, Trip> trips) : TripDisplayItem("All Trips", [.. trips.Values]);

/// <summary>
/// The trips of one day.
/// </summary>
public class DayTripsDisplayItem(TripGroup group) : TripDisplayItem(group.Date.ToString("d", CultureInfo.CurrentCulture), group.Trips);
