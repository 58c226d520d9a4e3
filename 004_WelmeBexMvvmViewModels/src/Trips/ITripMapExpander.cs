/*
 * Exposes a readable and writable flag for whether a trip map is expanded.
 */
namespace WelmeBex.Mvvm.ViewModels.Trips;

public interface ITripMapExpander
{
	bool IsMapExpanded { get; set; }
}
