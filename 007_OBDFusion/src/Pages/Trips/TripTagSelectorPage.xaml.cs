namespace OBDFusion.Pages.Trips;

using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Trips;

/// <summary>
/// List page.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)] // to prevent reflection
public partial class TripTagSelectorPage : ContentPage
{
    /// <summary>
    /// Initializes a new instance of the <see cref="TripTagSelectorPage" /> class.
    /// </summary>
    /// <param name="viewModel">App view model to use.</param>
    /// <param name="navigationService">Navigation service.</param>
    public TripTagSelectorPage(TripTagSelectorViewModel viewModel, INavigationService navigationService)
    {
        this.InitializeComponent();

        this.BindingContext = viewModel;

        // Runs on every appearance, not only the first, and awaits the view model's delayed flyout
        // call with false and half a second.
        this.Appearing += async (_, _) =>
        {
            await viewModel.EnableFlyoutAfterDelay(false, TimeSpan.FromMilliseconds(500));
        };
    }

    internal void TearDown()
    {
        (this.BindingContext as IDisposable)?.Dispose();

        // Clears the shell's selected flyout item only when the shell's binding context is an
        // AppBaseViewModel and an item is selected.
        if ((Shell.Current.BindingContext as AppBaseViewModel)?.SelectedFlyoutItem is not null)
        {
            ((AppBaseViewModel)Shell.Current.BindingContext).SelectedFlyoutItem = string.Empty;
        }
    }
}
