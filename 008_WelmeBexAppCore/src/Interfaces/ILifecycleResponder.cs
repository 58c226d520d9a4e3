/*
 * Async callbacks for a page appearing, disappearing, loading and unloading.
 */
namespace WelmeBex.AppCore.Interfaces
{
    public interface ILifecycleResponder
    {
        Task OnPageAppearingAsync();
        Task OnPageDisappearingAsync();
        Task OnPageLoadedAsync();
        Task OnPageUnloadedAsync();
    }
}
