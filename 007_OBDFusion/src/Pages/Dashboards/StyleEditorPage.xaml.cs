/*
 * Builds the style designer view model that matches the dashboard item's type, binds the page to
 * it, and shows its gauge in the page's host. It also closes the page when the designer asks, and
 * lets the designer finish its work when the page unloads.
 */
using Microsoft.Extensions.DependencyInjection;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.ViewModels.Dashboards.Style;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings.Dashboards;

namespace OBDFusion.Pages.Dashboards;

/// <summary>
/// The style designer of a gauge: its preview, its templates, and OK or Cancel.
/// </summary>
public partial class StyleEditorPage : ContentPage
{
    public StyleEditorPage(DashboardItem dashboardItem, IDashboardPreferences preferences, IDirectoryService directoryService,
        INavigationService navigationService, IDialogService dialogService, IErrorService errorService, IServiceProvider services)
    {
        InitializeComponent();

        // Any type not listed, clocks included, gets the clock designer. The push-button designer
        // takes a gauge responder from the provider. The map designer gets a factory instead, so
        // the provider is asked for a map provider each time the designer calls it.
        GaugeDesignerViewModel designer = dashboardItem.DashboardItemType switch
        {
            DashboardItemType.RadialGauge => new RadialGaugeDesignerViewModel(dashboardItem, preferences, directoryService, navigationService, dialogService, errorService),
            DashboardItemType.DigitalGauge => new DigitalGaugeDesignerViewModel(dashboardItem, preferences, directoryService, navigationService, dialogService, errorService),
            DashboardItemType.ArcGauge => new ArcGaugeDesignerViewModel(dashboardItem, preferences, directoryService, navigationService, dialogService, errorService),
            DashboardItemType.CompassGauge => new CompassGaugeDesignerViewModel(dashboardItem, preferences, directoryService, navigationService, dialogService, errorService),
            DashboardItemType.GraphGauge => new GraphGaugeDesignerViewModel(dashboardItem, preferences, directoryService, navigationService, dialogService, errorService),
            DashboardItemType.PushButton => new PushButtonGaugeDesignerViewModel(dashboardItem, preferences, directoryService, navigationService, dialogService, errorService,
                services.GetService<IPushButtonGaugeResponder>()!),
            DashboardItemType.MapGauge => new MapGaugeDesignerViewModel(dashboardItem, preferences, directoryService, navigationService, dialogService, errorService,
                () => services.GetService<IMapProvider>()!),
            _ => new ClockGaugeDesignerViewModel(dashboardItem, preferences, directoryService, navigationService, dialogService, errorService)
        };
        BindingContext = designer;
        // The cast needs the designer's gauge to be a MAUI View; if it is not, the constructor
        // throws an InvalidCastException.
        gaugeHost.Content = (View)designer.Gauge;
        // The pop's task is discarded, so the handler returns before the page has left the stack.
        designer.CloseRequested += (_, _) => Navigation.PopAsync();
        // The designer's unload work runs each time the page unloads, awaited only inside this
        // handler.
        Unloaded += async (_, _) => await designer.OnPageUnloadedAsync();
    }
}
