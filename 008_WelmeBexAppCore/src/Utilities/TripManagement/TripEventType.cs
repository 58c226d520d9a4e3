namespace WelmeBex.Utilities.TripManagement;

public enum TripEventType
{
    None,
    TripStart,
    TripEnd,
    Accelerate,
    Brake,
    Corner,
    /// <summary>
    /// An event the user marked.
    /// </summary>
    Event,
    Note,
    Refuel,
}
