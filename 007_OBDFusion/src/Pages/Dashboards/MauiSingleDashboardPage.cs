using WelmeBex.Core.Logging;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.OBD2.Units;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings.Dashboards;

namespace OBDFusion.Pages.Dashboards;

/// <summary>
/// A dashboard page drawn on MAUI: its layout is a <see cref="DashboardPageLayout"/>.
/// </summary>
public class MauiSingleDashboardPage(string filePath, IUnitSystemProvider unitSystemProvider, IMessageLogService messageLogService,
    IDashboardPreferences dashboardPreferences, IMainThreadService mainThreadService, IPushButtonGaugeResponder pushButtonGaugeResponder)
    : SingleDashboardPage(filePath, unitSystemProvider, messageLogService, dashboardPreferences, mainThreadService, pushButtonGaugeResponder)
{
    /// <summary>
    /// The page holds no map provider: its map gauges take theirs through PlatformContext.MapProviderService.
    /// </summary>
    public override IMapProvider MapProvider => null!;

    public override IMapProvider PlaceholderMapProvider => null!;

    /// <summary>
    /// The dashboard manager's page factory.
    /// </summary>
    public static SingleDashboardPage Create(string filePath, IUnitSystemProvider unitSystemProvider, IMessageLogService messageLogService,
        IDashboardPreferences dashboardPreferences, IMainThreadService mainThreadService, IPushButtonGaugeResponder pushButtonGaugeResponder) =>
        new MauiSingleDashboardPage(filePath, unitSystemProvider, messageLogService, dashboardPreferences, mainThreadService, pushButtonGaugeResponder);

    protected override IDashboardPageLayout CreateLayout(bool alwaysUsePortraitOrientation = false) => new DashboardPageLayout(this);
}
