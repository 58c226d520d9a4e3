using Microsoft.Maui.Platform;
using OBDFusion.Services;
using WelmeBex.AppCore.Extensions;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Main;
using WelmeBex.Mvvm.ViewModels.ModelSelectors;
using WelmeBex.Mvvm.ViewModels.Receivers;
using WelmeBex.Utilities.Settings;

namespace OBDFusion.Pages.Main;

public partial class MainFlyoutPage : FlyoutPage
{
    public MainFlyoutPage(MainPageViewModel viewModel, IDeviceInformationService deviceInformationService, Preferences preferences, IServiceProvider serviceProvider)
    {
    }
	
	/// <summary>
	/// Switches the flyout between popover and side-by-side layout.
	/// </summary>
	internal void ToggleFlyoutMode()
    {
    }

    protected override void OnAppearing()
    {

    }
	
	/// <summary>
	/// Replaces the detail page with a page of the given type.
	/// </summary>
	void SetDetailPage(Type detailPageType)
	{
	}
}
