using Microsoft.Extensions.DependencyInjection;
using OBDFusion.Pages.Main;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Resources.General;
using WelmeBex.Utilities.Settings;

namespace OBDFusion.Services;

/// <summary>
/// The app's launcher pages; the startup navigation shows the main page, which lists them, or on a
/// desktop or tablet the flyout page, whose menu lists them.
/// </summary>
public sealed class MauiLauncherPageManager(Preferences preferences, IDeviceInformationService deviceInformationService, IErrorService errorService, IServiceProvider serviceProvider)
    : LauncherPageManager(preferences, deviceInformationService, errorService)
{
    /// <summary>
    /// The launcher's pages in OBDFusion.Pages, by name.
    /// </summary>
    internal static readonly string[] PageNames =
        ["Dashboards.DashboardPage", "Diagnostics.TroubleCodesPage", "Monitors.MonitorsPage", "Trips.TripsPage", "Maps.MapsPage", "Settings.SettingsPage", "Settings.HelpPage",
         "Logs.LogFilesPage", "Performance.PerformancePage", "Diagnostics.FreezeFramePage", "Diagnostics.PIDValuesPage",
         "Logs.Graphing.GraphsPage"];

    public override LauncherPageItem[] DefaultOrderedLauncherItems { get; } =
    [
        Item(1, Strings.DashboardsText, "Dashboards", PageNames[0]),
        Item(2, Strings.TroubleCodesText, "TroubleCodes", PageNames[1]),
        Item(3, Strings.MonitorsText, "Monitors", PageNames[2]),
        Item(4, Strings.TripsText, "Trips", PageNames[3]),
        Item(5, Strings.MapsText, "Maps", PageNames[4]),
        Item(6, Strings.SettingsText, "Settings", PageNames[5]),
        Item(7, Strings.HelpText, "Help", PageNames[6]),
        Item(8, Strings.LogsText, "Logs", PageNames[7]),
        Item(9, Strings.PerformanceText, "Performance", PageNames[8]),
        Item(10, Strings.FreezeFrameText, "FreezeFrame", PageNames[9]),
        Item(11, Strings.PidValuesText, "PidValues", PageNames[10]),
        Item(12, Strings.GraphsText, "Graphs", PageNames[11])
    ];

    public override LauncherPageItem DashboardsPage => DefaultOrderedLauncherItems[0];

    public override Task PerformStartupNavigationAsync() => MainThread.InvokeOnMainThreadAsync(() =>
        Application.Current!.Windows[0].Page = ShouldUseFlyoutPage ? serviceProvider.GetRequiredService<MainFlyoutPage>() : new NavigationPage(serviceProvider.GetRequiredService<MainPage>()));

    /// <summary>
    /// The page type of a name; null while that page is not in the app.
    /// </summary>
    internal static Type? PageType(string name) => typeof(MauiLauncherPageManager).Assembly.GetType("OBDFusion.Pages." + name);

    private static LauncherPageItem Item(int id, string title, string image, string pageName) => new()
    {
        Id = id,
        Title = title,
        ImageSource80 = image + "80.png",
        ImageSource32 = image + "32.png",
        TargetType = PageType(pageName),
        Availability = PageAvailability.Launcher
    };
}
