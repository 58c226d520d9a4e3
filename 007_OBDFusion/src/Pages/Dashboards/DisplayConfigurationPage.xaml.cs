/*
 * Page that edits one dashboard item's settings through a configuration view model chosen by the
 * item's type. Fields in the XAML carry a ClassId that names a view-model property. Only fields
 * whose property exists on the chosen view model are shown. The view model asks to close through
 * CloseRequested, which pops the page, and it is told each time the page disappears.
 */
using WelmeBex.AppCore.PIDs;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.Mvvm.ViewModels.Dashboards.Configuration;
using WelmeBex.OBD2.Units;

namespace OBDFusion.Pages.Dashboards;

/// <summary>
/// The settings of a gauge (its item, title, range, decimals ...), applied when the page closes
/// unless it was cancelled.
/// </summary>
public partial class DisplayConfigurationPage : ContentPage
{
    private readonly ConfigurationViewModel viewModel;

    public DisplayConfigurationPage(DashboardItem dashboardItem, IUnitSystemProvider unitSystemProvider, IDialogService dialogService,
        ILoggableItemSupportService loggableItemSupportService, IErrorService errorService)
    {
        InitializeComponent();

        // Radial and compass gauges share one view model; any type not listed gets the clock's.
        viewModel = dashboardItem.DashboardItemType switch
        {
            DashboardItemType.RadialGauge or DashboardItemType.CompassGauge => new RadialGaugeConfigurationViewModel(dashboardItem, unitSystemProvider, dialogService, loggableItemSupportService, errorService),
            DashboardItemType.DigitalGauge => new DigitalGaugeConfigurationViewModel(dashboardItem, unitSystemProvider, dialogService, loggableItemSupportService, errorService),
            DashboardItemType.ArcGauge => new ArcGaugeConfigurationViewModel(dashboardItem, unitSystemProvider, dialogService, loggableItemSupportService, errorService),
            DashboardItemType.GraphGauge => new GraphGaugeConfigurationViewModel(dashboardItem, unitSystemProvider, dialogService, loggableItemSupportService, errorService),
            DashboardItemType.PushButton => new PushButtonGaugeConfigurationViewModel(dashboardItem, unitSystemProvider, dialogService, loggableItemSupportService, errorService),
            DashboardItemType.MapGauge => new MapGaugeConfigurationViewModel(dashboardItem, unitSystemProvider, dialogService, loggableItemSupportService, errorService),
            _ => new ClockGaugeConfigurationViewModel(dashboardItem, unitSystemProvider, dialogService, loggableItemSupportService, errorService)
        };
        BindingContext = viewModel;

        // Only the fields of this kind of gauge are shown.
        foreach (var field in fields.Children.OfType<View>().Where(field => field.ClassId is not null))
        {
            // The lookup uses reflection on the runtime type, so a public property from a base
            // class counts too. Fields without a ClassId keep their visibility.
            field.IsVisible = viewModel.GetType().GetProperty(field.ClassId) is not null;
        }

        viewModel.CloseRequested += (_, _) => Navigation.PopAsync();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // OnDisappearing also runs when another page is pushed over this one, not only when it is
        // popped.
        viewModel.OnDisappearing();
    }
}
