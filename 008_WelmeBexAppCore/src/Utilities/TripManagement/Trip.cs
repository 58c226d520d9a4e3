using SQLite;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Utilities.TripManagement;

/// <summary>
/// A drive of a vehicle, from connecting to closing, with its figures; a row of the trips database.
/// </summary>
public class Trip
{
    private TripState tripState;

    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }

    [Indexed]
    public string VehicleId { get; set; }

    public DateTime StartTime { get; set; }

    public DateTime EndTime { get; set; }

    /// <summary>
    /// In kilometres.
    /// </summary>
    public double Distance { get; set; }

    /// <summary>
    /// In km/h.
    /// </summary>
    public double MaximumSpeed { get; set; }

    public TimeSpan DurationIdling { get; set; }

    public TimeSpan DurationStopped { get; set; }

    public int NumberOfStops { get; set; }

    /// <summary>
    /// The frames of values the trip's figures come from.
    /// </summary>
    public int SampleCount { get; set; }

    public string Note { get; set; }

    public string TagName { get; set; }

    public double MinLatitude { get; set; }

    public double MaxLatitude { get; set; }

    public double MinLongitude { get; set; }

    public double MaxLongitude { get; set; }

    [Ignore]
    public Vehicle Vehicle { get; set; }

    /// <summary>
    /// The positions the trip passed, when they were had.
    /// </summary>
    [Ignore]
    public List<TripRoutePoint> TripRoutePoints { get; set; }

    [Ignore]
    public TripTag Tag
    {
        get => TripTag.Get(TagName);
        set => TagName = value == null || value == TripTag.None ? null : value.Name;
    }

    [Ignore]
    public TimeSpan Duration => EndTime - StartTime;

    /// <summary>
    /// In km/h.
    /// </summary>
    [Ignore]
    public double AverageSpeed => Duration > TimeSpan.Zero ? Distance / Duration.TotalHours : 0;

    /// <summary>
    /// No values were recorded on the trip.
    /// </summary>
    [Ignore]
    public bool IsEmpty => SampleCount == 0;

    /// <summary>
    /// Setting Closed ends a trip in progress.
    /// </summary>
    [Ignore]
    public TripState TripState
    {
        get => tripState;
        set
        {
            if (tripState == value)
                return;
            tripState = value;
            TripStateChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public event EventHandler TripStateChanged;

    [Ignore]
    internal TripManager Manager { get; set; }

    /// <summary>
    /// The trip's events of the given types, in time order.
    /// </summary>
    public Task<List<TripEvent>> GetEventsAsync(ISet<TripEventType> eventTypes) => Manager.GetEventsAsync(this, eventTypes);
}
