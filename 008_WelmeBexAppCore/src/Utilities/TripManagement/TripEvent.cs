using SQLite;

namespace WelmeBex.Utilities.TripManagement;

/// <summary>
/// Something that happened on a trip, at a time.
/// </summary>
public class TripEvent
{
    [PrimaryKey, AutoIncrement]
    public int Id { get; set; }

    [Indexed]
    public int TripId { get; set; }

    public DateTime Time { get; set; }

    public TripEventType EventType { get; set; }
}
