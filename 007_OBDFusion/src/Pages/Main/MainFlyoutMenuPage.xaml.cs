using OBDFusion.Pages.Common;
using WelmeBex.AppCore.Extensions;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Mvvm.ViewModels.Logs.DataLogs;
using WelmeBex.Mvvm.ViewModels.Main;

namespace OBDFusion.Pages.Main;

public partial class MainFlyoutMenuPage : ContentPage
{

    public MainFlyoutMenuPage(MainPageViewModel viewModel, MainFlyoutPage flyoutPage)
    {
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
    /// Popover mode shows the push icon with no click handler, so tapping it does nothing;
    /// otherwise the side icon toggles the flyout mode.
    /// </summary>
    void setFlyoutStateImage(bool isFlyoutPopover, bool animated)
    {
        // Returns early when the image is null, so a call before it exists does nothing.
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
        // Only an AppShell can toggle the flyout mode, so any other current shell ignores the
        // click.
        if (Shell.Current is not AppShell appShell)
            return;

        appShell.ToggleFlyoutMode();
    }

    internal void NotifyTitleChanged()
    {
        // Raises a change for "Title" so bindings re-read the title after the view model changes
        // it.
        OnPropertyChanged("Title");
    }

    private async void OnLauncherPageItemTapped(object sender, TappedEventArgs e)
    {
        // The tap parameter must be a LauncherPageItem; any other value makes the cast throw.
        LauncherPageItem clickedItem = (LauncherPageItem)e.Parameter;

        // Navigates to the route registered for the item's view model type.
        await Shell.Current.GoToAsync(clickedItem.ViewModelType.GetRoute());
    }
}
