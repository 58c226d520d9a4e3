/*
 * Extends the base geolocation service so it also follows the location provider's state. When the
 * provider reports that it has started while maps are active, it asks for one location fix on a
 * thread-pool thread without waiting for it. The maps flag is set through IsMapsActive.
 */
#nullable enable
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.Controls;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Locations;
using WelmeBex.Utilities.Locations.Devices.Native;
using WelmeBex.Utilities.Services;

namespace OBDFusion.Services;

public partial class GeoLocationService : GeoLocationServiceBase, IGeoLocationService, ILocationProvider
{
    /// <summary>
    /// The provider's state changes are followed too, for the maps' first fix.
    /// </summary>
    public override void Initialize()
    {
        base.Initialize();
        LocationProvider.LocationChanged += LocationProvider_LocationChanged;
    }

    /// <summary>
    /// Provider changes are ignored, and any other change type matches no case. Only state changes
    /// can lead to a fix request.
    /// </summary>
    private void LocationProvider_LocationChanged(object? sender, LocationEventArgs e)
    {
        switch (e.LocationChangedType)
        {
            case LocationChangeType.ProviderChanged:
                break;

            case LocationChangeType.StateChanged:

                // Both conditions must hold when the state change arrives; turning maps on later
                // does not request a fix in this handler.
                if (LocationProvider.State == LocationState.Started && isMapsActive == true)
                {
                    //Invoke off to Thread Pool thread.
                    _ = Task.Run(() => LocationProvider.RequestSingleFix());
                }

                break;
        }
    }
    public bool IsMapsActive
    {
        set => SetIsMapsActive(value);
    }
}
