/*
 * Fills a settings view with one category per settings page and returns that same view. Each
 * category pushes its page by type when selected. The view lists the categories followed by four
 * command buttons. It also maps the view model's page requests to the category commands, so Show
 * must run before any request above 0, or indexing the empty list throws.
 */
using OBDFusion.Pages.Settings.Appearance;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Settings;
using WelmeBex.Resources.General;

namespace OBDFusion.Pages.Settings;

/// <summary>
/// Hosts the settings view on the settings page: the categories, each opening its page, and the
/// view model's commands.
/// </summary>
public sealed class SettingsControlHost(INavigationService navigationService, IErrorService errorService)
{
    public View StartHostingControl(SettingsView view)
    {
        // Each category is a navigation entry whose selection pushes its page type through the
        // navigation service; failures go to the error service it is given.
        SettingsCategoryViewModel category<TPage>(string name) where TPage : Page =>
            new(errorService) { Name = name, IsNavigation = true, OnSelectedAsync = () => navigationService.PushAsync(typeof(TPage)) };

        // The order sets the page numbers the view model can request: page 3 runs categories[2],
        // "Units".
        view.Show(
        [
            category<GeneralPage>("General"),
            category<CommunicationsPage>("Communications"),
            category<UnitsPage>("Units"),
            category<AppearancePage>("Appearance"),
            category<CloudSettingsPage>("Cloud Sync"),
            category<VehicleEditorPage>("Vehicles"),
            category<UserDefinedPidsPage>("User-Defined PIDs"),
            category<Alerts.AlertsPage>("Alerts"),
            category<Extras.ExtrasCategoriesPage>("Extras"),
            category<PreferencesPage>("Preferences"),
            category<LoggingSettingsPage>("Logging"),
            category<AdvancedPage>("Advanced"),
            category<AboutPage>("About")
        ]);
        return view;
    }

    public sealed class SettingsView : ContentView
    {
        private readonly SettingsViewModel viewModel;
        private readonly VerticalStackLayout layout = [];
        /// <summary>
        /// Stays empty until Show, so only page 0 can be requested before then.
        /// </summary>
        private List<SettingsCategoryViewModel> categories = [];

        public SettingsView(SettingsViewModel viewModel)
        {
            this.viewModel = viewModel;
            BindingContext = viewModel;
            // Page 0 is the menu, the category list this view shows; page n is the n-th category.
            viewModel.PageSelectionRequested += (index, animated) => index == 0 ? Task.CompletedTask : categories[index - 1].SelectedCommand.ExecuteAsync(null);
            Content = new ScrollView { Content = layout };
        }

        /// <summary>
        /// Rows are appended: a second call replaces the category list but adds its rows after the
        /// existing ones.
        /// </summary>
        internal void Show(List<SettingsCategoryViewModel> categories)
        {
            this.categories = categories;
            foreach (var category in categories)
                layout.Add(new SettingsCategoryView(category));
            // The four buttons always follow the categories and run the view model's commands
            // directly.
            layout.Add(new Button { Text = "Menu", Command = viewModel.ShowMenuCommand });
            layout.Add(new Button { Text = "Import Settings", Command = viewModel.ImportSettingsCommand });
            layout.Add(new Button { Text = "Export Settings", Command = viewModel.ExportSettingsCommand });
            layout.Add(new Button { Text = "Set Up New Adapter", Command = viewModel.SetupNewAdapterCommand });
        }
    }
}
