/*
 * Opens the details page for a quarter-mile run on the main thread. A view model is built from the
 * container and wrapped in its page. The view model then receives the results, and the page is
 * pushed on the window page's navigation.
 */
using Microsoft.Extensions.DependencyInjection;
using OBDFusion.Pages.Performance;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Performance;
using WelmeBex.Utilities.Performance;

namespace OBDFusion.Services;

/// <summary>
/// The performance screens' navigation: a quarter-mile run opens in its details page.
/// </summary>
public class PerformanceNavigation(IServiceProvider serviceProvider) : IPerformanceNavigation
{
    public Task OpenQuarterMileDetailsAsync(QuarterMileResults results) => MainThread.InvokeOnMainThreadAsync(async () =>
    {
        var viewModel = ActivatorUtilities.CreateInstance<QuarterMileDetailsViewModel>(serviceProvider);
        var page = new QuarterMileDetailsPage(viewModel);
        // The results are set after the page is built and before it is pushed, so they are in
        // place when the page appears.
        viewModel.SetResults(results);
        await Application.Current!.Windows[0].Page!.Navigation.PushAsync(page);
    });
}
