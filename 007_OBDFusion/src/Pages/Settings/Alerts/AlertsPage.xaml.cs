/*
 * The lifecycle base page and the XAML view share the one alerts view model given.
 */
using OBDFusion.Pages.Common;
using WelmeBex.Mvvm.ViewModels.Settings.Alerts;

namespace OBDFusion.Pages.Settings.Alerts;

public partial class AlertsPage : LifecycleContentPage
{
    public AlertsPage(AlertsViewModel viewModel)
        : base(viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }
}
