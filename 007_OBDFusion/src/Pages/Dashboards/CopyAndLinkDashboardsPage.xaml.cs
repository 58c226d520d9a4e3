/*
 * Page for copying or linking dashboards to a vehicle. It is bound to a
 * CopyAndLinkDashboardsViewModel, which is passed to the lifecycle base page and set as its
 * binding context.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Dashboards.Management;
using WelmeBex.Utilities.VehicleManagement;

namespace OBDFusion.Pages.Dashboards;

/// <summary>
/// Dashboards copied or linked to the vehicle given.
/// </summary>
public partial class CopyAndLinkDashboardsPage : Pages.Common.LifecycleContentPage
{
	public CopyAndLinkDashboardsPage(CopyAndLinkDashboardsViewModel viewModel) : base(viewModel, true)
	{
		InitializeComponent();
		BindingContext = viewModel;
	}

	/// <summary>
	/// Builds that view model from the vehicle and the three services, then runs the first
	/// constructor.
	/// </summary>
	public CopyAndLinkDashboardsPage(Vehicle activeVehicle, IVehicleManagementService vehicleManagementService, IDashboardService dashboardService, IErrorService errorService)
		: this(new CopyAndLinkDashboardsViewModel(activeVehicle, vehicleManagementService, dashboardService, errorService))
	{
	}
}
