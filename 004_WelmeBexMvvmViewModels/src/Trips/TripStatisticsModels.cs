/*
 * Turns trip statistics into seven labelled chart points, converting distances and speeds to miles
 * when the unit system is not metric and rounding each figure for display.
 */
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities.TripManagement;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mvvm.ViewModels.Trips;

public static class TripStatisticsModels
{
    /// <summary>
    /// The exact length of the international mile in kilometres; dividing by it turns km into mi.
    /// </summary>
    private const double KilometersPerMile = 1.609344;

    /// <summary>
    /// The figures of the trips as the chart shows them, distances and speeds in the unit system (metric while none is chosen).
    /// </summary>
    public static IEnumerable<TripStatisticsModel> ToTripStatisticsModels(this TripStatisticsCollection statistics, Vehicle vehicle, UnitSystem unitSystem)
    {
        // A null unit system gives null, which != false counts as metric; only IsMetric false
        // chooses miles.
        bool isMetric = unitSystem?.IsMetric != false;
        // Example: 100 km × (1 / 1.609344) ≈ 62.14, shown as 62.1 mi.
        double perKilometer = isMetric ? 1 : 1 / KilometersPerMile;
        string distance = isMetric ? "km" : "mi";
        string speed = isMetric ? "km/h" : "mph";
        return
        [
            new() { XValue = "Trips", YValue = statistics.NumberOfTrips },
            new() { XValue = $"Distance ({distance})", YValue = Math.Round(statistics.TotalDistance * perKilometer, 1) },
            new() { XValue = "Driving (h)", YValue = Math.Round(statistics.TotalDuration.TotalHours, 2) },
            new() { XValue = $"Average Speed ({speed})", YValue = Math.Round(statistics.AverageSpeed * perKilometer, 1) },
            new() { XValue = $"Maximum Speed ({speed})", YValue = Math.Round(statistics.MaximumSpeed * perKilometer, 1) },
            new() { XValue = "Idling (min)", YValue = Math.Round(statistics.DurationIdling.TotalMinutes, 1) },
            new() { XValue = "Stops", YValue = statistics.NumberOfStops },
        ];
    }
}
