/*
 * Hosts the view model for adding a vehicle by hand, and closes the page when the view model asks
 * it to.
 */
using Microsoft.Maui;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Settings;

namespace OBDFusion.Pages.Settings;

public partial class ManuallyAddVehiclePage : ContentPage
{
    private readonly ManuallyAddVehicleViewModel _viewModel;

    public ManuallyAddVehiclePage(ManuallyAddVehicleViewModel viewModel, INavigationService navigationService)
    {
        _viewModel = viewModel;
        BindingContext = viewModel;
        navigationService.Navigate(ScreenLaunchLocation.Root);
        InitializeComponent();
        // Closing pops the modal stack, so the page is meant to be shown modally.
        viewModel.CloseRequested += (_, _) => Navigation.PopModalAsync();
    }
}
