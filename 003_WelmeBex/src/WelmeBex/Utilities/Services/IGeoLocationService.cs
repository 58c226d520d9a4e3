namespace WelmeBex.Utilities.Services;

/// <summary>
/// The device's location for the maps and trips.
/// </summary>
public interface IGeoLocationService
{
    void Initialize();

    void StartListening();

    void StopListening();

    /// <summary>
    /// Set while the maps show, which want a fix as soon as the location is listened to.
    /// </summary>
    bool IsMapsActive { set; }
}
