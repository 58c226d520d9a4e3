using WelmeBex.Mvvm.ViewModels.Dashboards.Management;

namespace OBDFusion.Pages.Dashboards;

/// <summary>
/// The active vehicle's dashboards, to add, copy, unlink and delete.
/// </summary>
public partial class DashboardManagementPage : Pages.Common.LifecycleContentPage
{
	public DashboardManagementPage(DashboardManagementViewModel viewModel) : base(viewModel, true)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}
}
