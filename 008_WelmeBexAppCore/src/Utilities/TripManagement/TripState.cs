/*
 * A trip is closed or being recorded; a new Trip starts Closed, the zero value.
 */
namespace WelmeBex.Utilities.TripManagement;

public enum TripState
{
    Closed,
    InProgress,
}
