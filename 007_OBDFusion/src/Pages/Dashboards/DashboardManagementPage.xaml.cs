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
		// A row taken out of the list (deleted, replaced by its copy, or reloaded) is no longer selected: a
		// platform's CollectionView keeps it, and Delete or Copy / Unlink would act on it again.
		viewModel.DashboardRows.CollectionChanged += (_, _) => rows.SelectedItem = viewModel.DashboardRows.Contains(rows.SelectedItem as DashboardManagementRow) ? rows.SelectedItem : null;
	}
}
