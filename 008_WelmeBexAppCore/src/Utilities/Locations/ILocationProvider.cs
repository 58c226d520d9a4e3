namespace WelmeBex.Utilities.Locations;

public enum LocationState
{
    Stopped,
    Started,
}

public enum LocationChangeType
{
    LocationChanged,
    ProviderChanged,
    StateChanged,
}

public class LocationEventArgs(LocationChangeType locationChangedType, Location location = null) : EventArgs
{
    public LocationChangeType LocationChangedType { get; } = locationChangedType;

    /// <summary>
    /// The new fix, for a location change.
    /// </summary>
    public Location Location { get; } = location;
}

/// <summary>
/// A source of position fixes.
/// </summary>
public interface ILocationProvider
{
    LocationState State { get; }

    event EventHandler<LocationEventArgs> LocationChanged;

    void Start();

    void Stop();

    /// <summary>
    /// Asks for one fix, told through LocationChanged.
    /// </summary>
    Task RequestSingleFix();
}
