namespace WelmeBex.Utilities.TripManagement;

/// <summary>
/// The figures of a set of trips, and the trips grouped by the day they started.
/// </summary>
public class TripStatisticsCollection
{
    public TripStatisticsCollection()
        : this([])
    {
    }

    public TripStatisticsCollection(IEnumerable<Trip> trips)
    {
        var list = trips.OrderBy(trip => trip.StartTime).ToList();
        TripGroups = list.GroupBy(trip => trip.StartTime.Date).Select(group => new TripGroup(group.Key, group.ToList())).ToList();

        if (list.Count == 0)
            return;

        TripStartTime = list[0].StartTime;
        TripEndTime = list.Any(trip => trip.TripState == TripState.InProgress) ? null : list.Max(trip => trip.EndTime);
        NumberOfTrips = list.Count;
        TotalDistance = list.Sum(trip => trip.Distance);
        TotalDuration = TimeSpan.FromTicks(list.Sum(trip => trip.Duration.Ticks));
        MaximumSpeed = list.Max(trip => trip.MaximumSpeed);
        DurationIdling = TimeSpan.FromTicks(list.Sum(trip => trip.DurationIdling.Ticks));
        NumberOfStops = list.Sum(trip => trip.NumberOfStops);
    }

    /// <summary>
    /// The start of the first trip, or null with no trips.
    /// </summary>
    public DateTime? TripStartTime { get; }

    /// <summary>
    /// The end of the last trip, or null while one is in progress.
    /// </summary>
    public DateTime? TripEndTime { get; }

    public IReadOnlyList<TripGroup> TripGroups { get; }

    public int NumberOfTrips { get; }

    /// <summary>
    /// In kilometres.
    /// </summary>
    public double TotalDistance { get; }

    public TimeSpan TotalDuration { get; }

    /// <summary>
    /// In km/h, over the time driven.
    /// </summary>
    public double AverageSpeed => TotalDuration > TimeSpan.Zero ? TotalDistance / TotalDuration.TotalHours : 0;

    public double MaximumSpeed { get; }

    public TimeSpan DurationIdling { get; }

    public int NumberOfStops { get; }
}

public record TripGroup(DateTime Date, IReadOnlyList<Trip> Trips);
