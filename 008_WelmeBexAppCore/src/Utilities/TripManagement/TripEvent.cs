using SQLite;
using WelmeBex.AppCore.Maps;
using WelmeBex.OBD2.ECU;
using WelmeBex.Utilities.Locations;

namespace WelmeBex.Utilities.TripManagement;

/// <summary>
/// Something that happened on a trip, at a time.
/// </summary>
public class TripEvent : IMapPin
{
    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }

    [Indexed]
    public int TripId { get; set; }

    public DateTime Time { get; set; }

    public TripEventType EventType { get; set; }

    /// <summary>
    /// Where it happened; zero when no position was had.
    /// </summary>
    public double Latitude { get; set; }

    public double Longitude { get; set; }

    [Ignore]
    public Location PinLocation => new(GetPosition());

    [Ignore]
    public MapPinAction Action => MapPinAction.None;

    public LatLon GetPosition() => new(Latitude, Longitude);

    /// <summary>
    /// The pin that shows the event on a map.
    /// </summary>
    public IMapPin GetMapPin() => this;

    public override string ToString() => EventType.ToString();
}
