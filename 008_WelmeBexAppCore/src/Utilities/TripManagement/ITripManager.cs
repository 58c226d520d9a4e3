using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Utilities.TripManagement;

/// <summary>
/// Records trips and keeps them in the trips database of the app's data folder.
/// </summary>
public interface ITripManager
{
    /// <summary>
    /// The trip being recorded, or null.
    /// </summary>
    Trip CurrentTrip { get; }

    /// <summary>
    /// Ends the current trip and starts recording a new one of the vehicle.
    /// </summary>
    void StartNewTrip(Vehicle vehicle);

    /// <summary>
    /// Marks an event at this moment of the current trip.
    /// </summary>
    void CreateEvent();

    Task<List<Trip>> GetKnownTripsForVehicleAsync(Vehicle vehicle);

    /// <summary>
    /// The trip as the database holds it now.
    /// </summary>
    Task<Trip> GetSummariesAndDetailsForTripAsync(Trip trip);

    /// <summary>
    /// Saves the trip's note and tag.
    /// </summary>
    Task UpdateTripAsync(Trip trip);

    /// <summary>
    /// The tags of the vehicle's trips and the known tags.
    /// </summary>
    Task<List<TripTag>> GetTagsForVehicleAsync(Vehicle vehicle);

    /// <summary>
    /// The figures of every trip of every vehicle.
    /// </summary>
    TripStatisticsCollection CalculateStatistics();

    Task<TripStatisticsCollection> CalculateStatisticsbyTripsAsync(IEnumerable<Trip> trips);

    /// <summary>
    /// The figures of the trips that started in the time frame.
    /// </summary>
    Task<TripStatisticsCollection> CalculateStatisticsByTimeRangeAsync(TimeFrame timeFrame);

    /// <summary>
    /// The trips by the day they started.
    /// </summary>
    TripDisplayItem[] GetRanges(IEnumerable<Trip> trips);
}
