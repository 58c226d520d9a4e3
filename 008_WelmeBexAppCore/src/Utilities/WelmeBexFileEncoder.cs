using System.Text.Json;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities.TripManagement;

namespace WelmeBex.Utilities;

/// <summary>
/// Writes the app's data into the files it shares.
/// </summary>
public static class WelmeBexFileEncoder
{
    /// <summary>
    /// The trips as JSON, with the unit system they were shown in; distances in kilometres.
    /// </summary>
    public static async Task<Stream> EncodeTripAsJsonAsync(string filename, IList<Trip> trips, UnitSystem unitSystem, TripToExport tripToExport)
    {
        var stream = new MemoryStream();
        await JsonSerializer.SerializeAsync(stream, new
        {
            File = filename,
            UnitSystem = unitSystem.Description,
            Export = tripToExport.ToString(),
            Trips = trips.Select(trip => new { trip.StartTime, trip.EndTime, trip.Distance, trip.MaximumSpeed, trip.DurationIdling, trip.DurationStopped, trip.NumberOfStops, trip.Note, Tag = trip.Tag.Name, Vehicle = trip.Vehicle?.Description })
        });
        stream.Position = 0;
        return stream;
    }
}
