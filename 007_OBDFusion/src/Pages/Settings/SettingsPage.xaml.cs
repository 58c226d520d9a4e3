using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.ViewModels;
using WelmeBex.Mvvm.ViewModels.Settings;
using WelmeBex.Resources;
using SettingsView = OBDFusion.Pages.Settings.SettingsControlHost.SettingsView;

namespace OBDFusion.Pages.Settings;

public class SettingsPage : SettingsCategoryPage
{
    public SettingsPage(SettingsViewModel viewModel, INavigationService navigationService, IErrorService errorService)
    {
        // The host gets the navigation and error services. The settings view wraps the passed view
        // model.
        Title = WelmeBex.Resources.General.Strings.SettingsText;
        var host = new SettingsControlHost(navigationService, errorService);
        // The host is a local variable, so this page keeps no reference to it after the
        // constructor; the view it hosts is the page's content.
        Content = host.StartHostingControl(new SettingsView(viewModel));
    }
}
