/*
 * Binds the alerts configuration view model it is given to its XAML view.
 */
using WelmeBex.Mvvm.ViewModels.Settings.Alerts;

namespace OBDFusion.Pages.Settings.Alerts;

public partial class AlertsConfigurationPage : ContentPage
{
    public AlertsConfigurationPage(AlertsConfigurationViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
