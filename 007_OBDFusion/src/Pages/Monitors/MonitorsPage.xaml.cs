using OBDFusion.Pages.Common;
using Microsoft.Maui.Controls.Xaml;
using OBDFusion.Pages.Monitors;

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
	{
        Title = WelmeBex.Resources.General.Strings.MonitorsText;

        // One tab a monitor page, in the order they are handed in.
        Children.Add(imReadinessPage);
        Children.Add(oxygenSensorsPage);
        Children.Add(onBoardMonitoringPage);
        Children.Add(vehicleInformationPage);

        // The tab bar has the dark background, with violet tab text.
        BarBackground = new SolidColorBrush(Color.FromArgb("#27273B"));
        BarTextColor = Color.FromArgb("#b08aff");
		return;
	}
}
