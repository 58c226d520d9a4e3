using OBDFusion.PageModels.Setup;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Views;
using WelmeBex.Utilities.Version;
using Syncfusion.Maui.Expander;
using Syncfusion.Maui.ListView;

namespace OBDFusion.Pages.Settings;

/// <summary>
/// Settings page for the "About" category, reached from the main settings page.
/// </summary>
public class AboutPage : SettingsCategoryPage
{
    #region Constructors

    /// <summary>
    /// Passes the title, the parent "Settings" label and the settings page route to the base page.
    /// </summary>
    public AboutPage(INavigationService navigationService, IErrorService errorService)
        : base("About", navigationService, "Settings", "Pages/Settings/SettingsPage",
            errorService)
    {
        BuildPage();
    }

    #endregion
}
