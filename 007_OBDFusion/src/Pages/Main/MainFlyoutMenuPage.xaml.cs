/*
 * Serves as the flyout menu of MainFlyoutPage. It lists launcher items that replace the owner's
 * detail page when tapped, and a state image that shows the split or popover layout. The owner
 * page decides whether that image is shown, through InitializeFlyoutStateImage or
 * HideFlyoutStateImage, and owns the layout switch that the image triggers.
 */
using OBDFusion.Pages.Common;
using WelmeBex.AppCore.Extensions;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Mvvm.ViewModels.Main;

namespace OBDFusion.Pages.Main;

public partial class MainFlyoutMenuPage : ContentPage
{

    private readonly MainFlyoutPage flyoutPage;

    public MainFlyoutMenuPage(MainPageViewModel viewModel, MainFlyoutPage flyoutPage)
    {
        this.flyoutPage = flyoutPage;
        BindingContext = viewModel;
        InitializeComponent();
    }

    internal void HideFlyoutStateImage()
    {
        flyoutStateImage.IsVisible = false;
    }

    internal void InitializeFlyoutStateImage(bool isFlyoutPopover)
    {
        setFlyoutStateImage(isFlyoutPopover, false);
        flyoutStateImage.IsVisible = true;
    }

    /// <summary>
    /// In popover mode the image gets no click callback, so clicks do nothing. In split mode a
    /// click runs ToggleFlyout_Clicked, which asks the owner page to switch layouts.
    /// </summary>
    void setFlyoutStateImage(bool isFlyoutPopover, bool animated)
    {
        if (flyoutStateImage is null)
            return;

        if (isFlyoutPopover)
        {
            flyoutStateImage.ClickedCallback = null;
			_ = flyoutStateImage.SetSource("icon_push_navigation.svg", animated);
        }
        else
        {
            flyoutStateImage.ClickedCallback = ToggleFlyout_Clicked;
			_ = flyoutStateImage.SetSource("icon_side_navigation.svg", animated);
        }
    }

    void ToggleFlyout_Clicked(object? sender, EventArgs e)
    {
        // Only the main flyout page can toggle the flyout mode.
        if (flyoutPage is not MainFlyoutPage appShell)
            return;

        appShell.ToggleFlyoutMode();
    }

    /// <summary>
    /// Raises a Title change so that bindings to this page's Title read it again.
    /// </summary>
    internal void NotifyTitleChanged()
    {
        OnPropertyChanged("Title");
    }

    private async void OnLauncherPageItemTapped(object sender, TappedEventArgs e)
    {
        LauncherPageItem clickedItem = (LauncherPageItem)e.Parameter;

        // Shows the item's page as the detail page.
        flyoutPage.SetDetailPage(clickedItem.TargetType);
    }
}
