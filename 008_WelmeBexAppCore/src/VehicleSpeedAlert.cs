using CommunityToolkit.Mvvm.Messaging;

namespace WelmeBex.AppCore;

/// <summary>
/// The vehicle speed alert, readied as the app's window first shows. Nothing in the app names a
/// speed that it watches or what it shows, so it has nothing to start.
/// </summary>
public static class VehicleSpeedAlert
{
    public static void Initialize(IServiceProvider serviceProvider, IMessenger messenger)
    {
    }
}
