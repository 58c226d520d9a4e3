/*
 * Shows the settings of one dashboard page, bound to a DashboardSettingsViewModel, and pops itself
 * off the modal stack when that view model raises CloseRequested.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.Mvvm.ViewModels.Dashboards;

namespace OBDFusion.Pages.Dashboards;

public partial class DashboardSettingsPage : ContentPage
{
	public DashboardSettingsPage(DashboardSettingsViewModel viewModel, IErrorService errorService)
	{
		InitializeComponent();

		BindingContext = viewModel;
		viewModel.CloseRequested += (_, _) => Navigation.PopModalAsync();
	}

	/// <summary>
	/// The settings of the dashboard page given.
	/// </summary>
	public DashboardSettingsPage(SingleDashboardPage dashboardPage, IDialogService dialogService, IErrorService errorService)
		: this(new DashboardSettingsViewModel(dashboardPage, dialogService, errorService), errorService)
	{
	}
}
