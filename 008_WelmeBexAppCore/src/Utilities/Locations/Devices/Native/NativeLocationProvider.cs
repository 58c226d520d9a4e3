/*
 * Start and Stop only record the state and raise a StateChanged event with no location. Fixes come
 * only from RequestSingleFix.
 */
using Microsoft.Maui.Devices.Sensors;
using WelmeBex.OBD2.ECU;

namespace WelmeBex.Utilities.Locations.Devices.Native;

/// <summary>
/// The device's own position, through MAUI's Geolocation.
/// </summary>
public class NativeLocationProvider : ILocationProvider
{
    public LocationState State { get; private set; }

    public event EventHandler<LocationEventArgs> LocationChanged;

    public void Start() => SetState(LocationState.Started);

    public void Stop() => SetState(LocationState.Stopped);

    public async Task RequestSingleFix()
    {
        var fix = await Geolocation.Default.GetLocationAsync();
        // If no fix comes back, nothing is raised. A fix without a course gets heading 0.
        if (fix != null)
            LocationChanged?.Invoke(this, new LocationEventArgs(LocationChangeType.LocationChanged, new Location(new LatLon(fix.Latitude, fix.Longitude), fix.Course ?? 0)));
    }

    /// <summary>
    /// The event fires on every call, even when the state does not change.
    /// </summary>
    private void SetState(LocationState state)
    {
        State = state;
        LocationChanged?.Invoke(this, new LocationEventArgs(LocationChangeType.StateChanged));
    }
}
