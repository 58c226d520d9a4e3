using WelmeBex.Dashboards.Gauges;
using WelmeBex.Utilities;

namespace OBDFusion.Maps;

/// <summary>
/// Makes a map gauge's provider: the map its frame shows. The gauge's view puts the app's map
/// (a <see cref="MapRenderer"/>) in the frame once it has loaded, so the provider finds it there at
/// each call; until then it has no map to act on.
/// </summary>
public class MapProviderService : IMapProviderService
{
    public IMapProvider CreateMapProvider(Border mapFrame) => new FrameMapProvider(mapFrame);

    private sealed class FrameMapProvider(Border mapFrame) : IMapProvider
    {
        private IMapProvider Shown => mapFrame.Content as IMapProvider;

        public View Map => Shown?.Map;

        public void SetCenterLocation(double latitude, double longitude) => Shown?.SetCenterLocation(latitude, longitude);

        public void SetMapType(MapDisplayMode mapDisplayMode) => Shown?.SetMapType(mapDisplayMode);

        public View CreateOverlayView() => Shown?.CreateOverlayView();

        public void OnContainerViewLoaded() => Shown?.OnContainerViewLoaded();

        public void CenterAndMarkLocation(double latitude, double longitude, bool removeOtherMarkers) =>
            Shown?.CenterAndMarkLocation(latitude, longitude, removeOtherMarkers);

        public void RemoveAllMarkers() => Shown?.RemoveAllMarkers();
    }
}
