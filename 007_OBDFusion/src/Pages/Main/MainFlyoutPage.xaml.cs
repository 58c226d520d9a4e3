/*
 * Hosts the main flyout layout. The constructor marks the view model as using flyout navigation,
 * installs MainFlyoutMenuPage as the flyout and starts in split layout. It then shows the
 * launcher's first page as the detail page. Each switch between split and popover layout also
 * updates the menu's state image.
 */
using Microsoft.Maui.Platform;
using OBDFusion.Services;
using WelmeBex.AppCore.Extensions;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Main;
using WelmeBex.Utilities.Settings;

namespace OBDFusion.Pages.Main;

public partial class MainFlyoutPage : FlyoutPage
{
    private readonly IDeviceInformationService deviceInformationService;
    private readonly IServiceProvider serviceProvider;
    private readonly MainFlyoutMenuPage menuPage;

    public MainFlyoutPage(MainPageViewModel viewModel, IDeviceInformationService deviceInformationService, Preferences preferences, IServiceProvider serviceProvider)
    {
        this.deviceInformationService = deviceInformationService;
        this.serviceProvider = serviceProvider;
        viewModel.IsFlyoutNavigation = true;
        BindingContext = viewModel;
        // The menu gets this instance so that its items and toggle image can call SetDetailPage
        // and ToggleFlyoutMode.
        Flyout = menuPage = new MainFlyoutMenuPage(viewModel, this);
        FlyoutLayoutBehavior = FlyoutLayoutBehavior.Split;
        SetDetailPage(serviceProvider.GetRequiredService<LauncherPageManager>().FirstPage.TargetType);
    }
	
	internal void ToggleFlyoutMode()
    {
        FlyoutLayoutBehavior = FlyoutLayoutBehavior == FlyoutLayoutBehavior.Popover ? FlyoutLayoutBehavior.Split : FlyoutLayoutBehavior.Popover;
        menuPage.InitializeFlyoutStateImage(FlyoutLayoutBehavior == FlyoutLayoutBehavior.Popover);
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Only a desktop can lay the flyout beside the detail page.
        if (deviceInformationService.IsDesktop)
            menuPage.InitializeFlyoutStateImage(FlyoutLayoutBehavior == FlyoutLayoutBehavior.Popover);
        else
            menuPage.HideFlyoutStateImage();
    }
	
	internal void SetDetailPage(Type detailPageType)
	{
		// ActivatorUtilities returns a registered instance of the type, or else builds one with
		// its constructor arguments taken from the service provider. Wrapping it in a
		// NavigationPage gives the detail page its own navigation stack.
		Detail = new NavigationPage((Page)ActivatorUtilities.GetServiceOrCreateInstance(serviceProvider, detailPageType));
		// A popover flyout closes over its new page; a split one stays beside it.
		if (FlyoutLayoutBehavior == FlyoutLayoutBehavior.Popover)
			IsPresented = false;
	}
}
