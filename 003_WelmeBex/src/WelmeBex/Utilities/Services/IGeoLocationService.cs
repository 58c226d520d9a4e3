namespace WelmeBex.Utilities.Services;

/// <summary>
/// The device's location for the maps and trips.
/// </summary>
public interface IGeoLocationService
{
    void Initialize();

    void StartListening();

    void StopListening();
}
