using Microsoft.Extensions.DependencyInjection;
using OBDFusion.Pages.Common;
using WelmeBex.Dashboards;
using WelmeBex.Mvvm.ViewModels.Dashboards;

namespace OBDFusion.Pages.Dashboards;

/// <summary>
/// The first step of adding a display: its type; an arc gauge's location or a clock's shape
/// follows, then the style.
/// </summary>
public partial class SelectNewDisplayTypePage : NextSequencerContentPage
{
	private readonly IServiceProvider services;

	public SelectNewDisplayTypePage(AddNewDisplayState addNewDisplayState, IServiceProvider services)
	{
		this.services = services;
		InitializeComponent();
		BindingContext = ActivatorUtilities.CreateInstance<SelectNewDisplayTypeViewModel>(services, addNewDisplayState);
	}

	protected override Page? CreateNextPage()
	{
		var viewModel = (SelectNewDisplayTypeViewModel)BindingContext;
		viewModel.ApplyNewDashboardItemAndSave();
		return viewModel.AddNewDisplayState.DisplayType switch
		{
			DashboardItemType.ArcGauge => new SelectArcGaugeLocationPage(ActivatorUtilities.CreateInstance<SelectArcGaugeLocationViewModel>(services, viewModel.AddNewDisplayState), services),
			DashboardItemType.Clock => new SelectClockShapePage(ActivatorUtilities.CreateInstance<SelectClockShapeViewModel>(services, viewModel.AddNewDisplayState), services),
			_ => CreateStyleStep(viewModel, services)
		};
	}

	/// <summary>
	/// The style step after the step given.
	/// </summary>
	internal static Page CreateStyleStep(AddNewDisplayViewModel step, IServiceProvider services)
	{
		step.ApplyNewDashboardItemAndSave();
		return new SelectNewDisplayStylePage(ActivatorUtilities.CreateInstance<SelectNewDisplayStyleViewModel>(services, step.AddNewDisplayState));
	}
}
