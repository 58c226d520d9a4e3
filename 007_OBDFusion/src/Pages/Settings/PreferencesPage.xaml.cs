/*
 * Lists the top preference categories. Cloud sync is added only when a provider exists, and car
 * screen only when the device supports one.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.ViewModels.Settings;
using WelmeBex.Utilities.Sync;

namespace OBDFusion.Pages.Settings;

public class PreferencesPage : SettingsCategoryPage
{
    public PreferencesPage(INavigationService navigationService, ICloudSyncService cloudSyncService,
        ICarScreenService carScreenService, IErrorService errorService)
        : base("Preferences", navigationService, "Settings", "Pages/Settings/SettingsPage", errorService)
    {
        // Cloud sync is offered when a provider is, the car screen when the device has one.
        if (cloudSyncService.GetProvidersAsync().Result.Count > 0)
            Categories.Add(Category<CloudSettingsPage>("Cloud Sync"));
        // The car screen entry opens its page through the navigation service rather than by page
        // type.
        if (carScreenService.IsSupported)
            Categories.Add(new(errorService) { Name = "Car Screen", IsNavigation = true, OnSelectedAsync = navigationService.Settings.OpenCarScreenScreensConfigurationPageAsync });
        // Runs last, because the layout is built from the categories present at this call.
        InitializeComponent();
    }
}
