using WelmeBex.AppCore.Services;
using WelmeBex.Utilities.Settings;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.TripManagement;

namespace OBDFusion.Pages.Settings;

public class GeneralPage : ContentPage
{
    /// <summary>
    /// Takes its services through the constructor and does nothing else with them.
    /// </summary>
    public GeneralPage(Preferences preferences, IDashboardService dashboardService,
    IDeviceDisplayService deviceDisplayService, IDialogService dialogService, IErrorService errorService)
    {
    }
}
