using Microsoft.Maui.Controls;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Makes the map providers of the map gauges; the app supplies it.
    /// </summary>
    public interface IMapProviderService
    {
        /// <summary>
        /// Creates the provider of the map that a gauge's frame shows.
        /// </summary>
        /// <param name="mapFrame">The frame the map shows in.</param>
        IMapProvider CreateMapProvider(Border mapFrame);
    }
}
