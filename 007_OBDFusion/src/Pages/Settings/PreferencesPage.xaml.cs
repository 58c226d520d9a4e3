using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.Core.Models;
using WelmeBex.Mvvm.ViewModels.Settings;
using WelmeBex.Utilities.Sync;

namespace OBDFusion.Pages.Settings;

public class PreferencesPage : SettingsCategoryPage
{
    /// <summary>
    /// Receives navigation, cloud sync, car screen and error services through the constructor.
    /// </summary>
    public PreferencesPage(INavigationService navigationService, ICloudSyncService cloudSyncService,
        ICarScreenService carScreenService, IErrorService errorService)
    {
    }
}
