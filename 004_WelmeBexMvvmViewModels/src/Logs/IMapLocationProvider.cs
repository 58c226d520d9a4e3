using WelmeBex.AppCore.Maps;

namespace WelmeBex.Mvvm.ViewModels.Logs;

/// <summary>
/// Map data for a log. LoadMapLocationsAsync takes a factory so a renderer is made only when it is
/// needed.
/// </summary>
public interface IMapLocationProvider
{
	bool HasLocationData { get; }

	Task<bool> LoadMapLocationsAsync(Func<IMapRenderer?> mapRendererFactory);
}
