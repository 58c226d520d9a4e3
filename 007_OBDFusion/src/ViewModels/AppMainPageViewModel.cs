using CommunityToolkit.Mvvm.Messaging;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Main;
using WelmeBex.Utilities.Settings;

namespace OBDFusion.ViewModels;

/// <summary>
/// The main page's view model on this platform: it has no compatibility service and no startup
/// dialogs of its own; customer support is handed in once the app registers it.
/// </summary>
public class AppMainPageViewModel(IScanToolHelperService scanToolHelperService, Preferences preferences, IDialogService dialogService,
    IActiveDownloadState activeDownloadState, IErrorService errorService, INavigationService navigationService,
    IVehicleManagementService vehicleManagementService, IDeviceDisplayService deviceDisplayService,
    IMessenger messenger, ILicenseService licenseService, LauncherPageManager launcherPageManager, ICustomerSupportService? customerSupportService = null)
    : MainPageViewModel(scanToolHelperService, preferences, dialogService, activeDownloadState, errorService, navigationService,
        vehicleManagementService, deviceDisplayService, customerSupportService!, messenger, licenseService, null!, launcherPageManager)
{
    protected override Task DisplayPlatformStartupDialogsAsync() => Task.CompletedTask;
}
