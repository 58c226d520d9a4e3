/*
 * Lists the help topics as navigation categories. Each topic pairs a translated title with a
 * template for its help page. Choosing a topic creates a fresh page from its template and pushes
 * it onto the navigation stack.
 */
using OBDFusion.Pages.Common;
using WelmeBex.AppCore.Services;
using WelmeBex.Resources;

namespace OBDFusion.Pages.Settings;

public partial class HelpPage : SettingsCategoryPage
{
    /// <summary>
    /// Uses the parameterless base constructor, so the services are assigned here before the
    /// categories are built.
    /// </summary>
    public HelpPage(INavigationService navigationService, IErrorService errorService)
    {
        NavigationService = navigationService;
        ErrorService = errorService;

        List<TemplateButtonResolver> templateButtonResolvers =
        [
            new TemplateButtonResolver(Localization.Translation(I18N.Connecting),
                new DataTemplate(typeof(AdapterConnectingHelpPage)), null),
            new TemplateButtonResolver(Localization.Translation(I18N.ConnectingToAVehicle),
                new DataTemplate(typeof(ConnectingVehicleHelpPage)), null),
            new TemplateButtonResolver(Localization.Translation(I18N.PidConfiguration),
                new DataTemplate(typeof(PidConfigurationHelpPage)), null),
            new TemplateButtonResolver(Localization.Translation(I18N.Dashboard),
                new DataTemplate(typeof(DashboardsHelpPage)), null),
            new TemplateButtonResolver(Localization.Translation(I18N.Datalogging),
                new DataTemplate(typeof(DataloggingHelpPage)), null),
            new TemplateButtonResolver(Localization.Translation(I18N.TripManagement),
                new DataTemplate(typeof(TripsHelpPage)), null)
        ];

        Title = WelmeBex.Resources.General.Strings.HelpText;
        // Each pass of the loop captures its own resolver, so every category opens its own topic,
        // and a new page is created on every selection.
        foreach (TemplateButtonResolver resolver in templateButtonResolvers)
            Categories.Add(new(errorService) { Name = resolver.Title, IsNavigation = true, OnSelectedAsync = () => Navigation.PushAsync((Page)resolver.Template.CreateContent()) });

        InitializeComponent();
    }
}
