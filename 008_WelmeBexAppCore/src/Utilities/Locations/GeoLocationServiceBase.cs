using WelmeBex.Utilities.Locations.Devices.Native;
using WelmeBex.Utilities.Services;

namespace WelmeBex.Utilities.Locations;

/// <summary>
/// The app's location service: it hands on the fixes of its location provider, the device's own
/// unless another is set, while it listens.
/// </summary>
public abstract class GeoLocationServiceBase
{
    protected bool? isMapsActive;

    protected ILocationProvider LocationProvider { get; private set; } = new NativeLocationProvider();

    public LocationState State => LocationProvider.State;

    public event EventHandler<LocationEventArgs> LocationChanged;

    public virtual void Initialize() => LocationProvider.LocationChanged += LocationProvider_Changed;

    public void StartListening() => LocationProvider.Start();

    public void StopListening() => LocationProvider.Stop();

    public void Start() => StartListening();

    public void Stop() => StopListening();

    public Task RequestSingleFix() => LocationProvider.RequestSingleFix();

    /// <summary>
    /// With the maps shown, a started provider is asked for a fix at once.
    /// </summary>
    protected void SetIsMapsActive(bool value)
    {
        isMapsActive = value;
        if (value && State == LocationState.Started)
            _ = Task.Run(RequestSingleFix);
    }

    /// <summary>
    /// Hands on the fixes; the provider's state changes carry no location.
    /// </summary>
    private void LocationProvider_Changed(object sender, LocationEventArgs e)
    {
        if (e.Location != null)
            LocationChanged?.Invoke(this, e);
    }
}
