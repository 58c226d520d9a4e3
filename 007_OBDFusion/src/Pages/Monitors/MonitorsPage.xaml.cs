using OBDFusion.Pages.Common;
using Microsoft.Maui.Controls.Xaml;
using OBDFusion.Helpers;
using OBDFusion.Pages.Monitors;

using WelmeBex.Mvvm.Primitives;
using WelmeBex.Mvvm.ViewModels.Monitors;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Resources;


namespace OBDFusion.Pages.Monitors;


public class
MonitorsPage : StyledTabbedPage
{
	public
	MonitorsPage(
		IMReadinessPage 		imReadinessPage,
		OxygenSensorsPage 		oxygenSensorsPage,
		OnBoardMonitoringPage 	onBoardMonitoringPage,
		VehicleInformationPage 	vehicleInformationPage)
		: base(
			 new MonitorsItemSource(Strings.Monitors_Items)
            )
	{
        // Status bar and tab bar share the dark background, with white status text and violet tab
        // text.
        AppearanceViewModel.StatusBarBackgroundBrush = new(Color.FromArgb("#27273B"));
        AppearanceViewModel.StatusBarForegroundBrush = new(Colors.White);
        AppearanceViewModel.BarBackgroundBrush = new(Color.FromArgb("#27273B"));
        AppearanceViewModel.BarForegroundBrush = new(Color.FromArgb("#b08aff"));
		return;
	}
}
