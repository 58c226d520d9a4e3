/*
 * Lists only the launcher items whose availability is Launcher, and lists them again each time the
 * manager reports a new page order. A tap resolves the item's page type from the service provider
 * and pushes it. Any failure shows through the error service under the item's title.
 */
using Microsoft.Extensions.DependencyInjection;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;

namespace OBDFusion.Pages;

/// <summary>
/// The launcher: one entry per launcher page, in the user's order; an entry opens its page.
/// </summary>
public partial class RootPage : ContentPage
{
    private readonly IServiceProvider serviceProvider;
    private readonly IErrorService errorService;

    public RootPage(LauncherPageManager launcherPageManager, IServiceProvider serviceProvider, IErrorService errorService)
    {
        this.serviceProvider = serviceProvider;
        this.errorService = errorService;
        InitializeComponent();
        showLauncherItems(launcherPageManager);
        launcherPageManager.PageOrderChanged += (sender, e) => showLauncherItems(launcherPageManager);
    }

    /// <summary>
    /// ToList takes a snapshot, so the layout shows later changes only through the next call.
    /// </summary>
    private void showLauncherItems(LauncherPageManager launcherPageManager) =>
        BindableLayout.SetItemsSource(LauncherItems, launcherPageManager.AllLauncherItems.Where(p => p.Availability == PageAvailability.Launcher).ToList());

    private async void OnLauncherItemClicked(object? sender, EventArgs e)
    {
        var item = (LauncherPageItem)((BindableObject)sender!).BindingContext;
        try
        {
            // A missing target type throws inside the try, so it is reported like a page the
            // provider cannot resolve or a resolved object that is not a Page.
            await Navigation.PushAsync((Page)serviceProvider.GetRequiredService(item.TargetType ?? throw new TypeLoadException($"The page of {item.Title} is not in the app.")));
        }
        catch (Exception ex)
        {
            await errorService.ShowError(ex, item.Title);
        }
    }
}
