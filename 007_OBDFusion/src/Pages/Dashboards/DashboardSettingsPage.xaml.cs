using WelmeBex.AppCore.Services;
using WelmeBex.Maui.Services;
using WelmeBex.Mvvm.ViewModels.Dashboards;

namespace OBDFusion.Pages.Dashboards;

public partial class DashboardSettingsPage : ContentPage
{
	public DashboardSettingsPage(DashboardSettingsViewModel viewModel, IErrorService errorService)
	{
		InitializeComponent();

		// The error service is attached before the view model is bound.
		viewModel.ErrorService = errorService;
		BindingContext = viewModel;
	}
}
