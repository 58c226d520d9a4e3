using WelmeBex.Utilities.Settings.Dashboards;

namespace WelmeBex.Utilities.Settings;

/// <summary>
/// How dashboards are drawn and managed.
/// </summary>
public partial class Preferences : IDashboardPreferences
{
    /// <summary>
    /// Keys of values the app keeps beside its settings.
    /// </summary>
    public enum AppKey
    {
        /// <summary>
        /// The name of the gauge template last applied in a designer.
        /// </summary>
        LastTemplateSelected,
    }

    /// <summary>
    /// The value kept under the key; the type's default when there is none.
    /// </summary>
    public static T Get<T>(string key) => Microsoft.Maui.Storage.Preferences.Default.Get(key, default(T));

    public int GaugeGlassEffectPercentage => Get(nameof(GaugeGlassEffectPercentage), 0);

    public int GaugeGlassEffectRimMaxDimensionPercentage => Get(nameof(GaugeGlassEffectRimMaxDimensionPercentage), 0);

    public bool ShowDashboardInBlackAndWhite => Get(nameof(ShowDashboardInBlackAndWhite), false);

    public double HorizontalDimension => Get(nameof(HorizontalDimension), 1000d);

    public double VerticalDimension => Get(nameof(VerticalDimension), 600d);

    public DashboardSnapToGridMode SnapToGrid => (DashboardSnapToGridMode)Get(nameof(SnapToGrid), (int)DashboardSnapToGridMode.Disabled);

    /// <summary>
    /// Dashboards bound to this device, with no account: the way the app works unless set otherwise.
    /// </summary>
    public bool UseSimpleDashboardManagement => Get(nameof(UseSimpleDashboardManagement), true);

    public bool IsTraveling => Get(nameof(IsTraveling), false);

    /// <summary>
    /// Dashboards page by swiping while more than one is loaded.
    /// </summary>
    public bool AllowScreenSwiping => Get(nameof(AllowScreenSwiping), true);

    /// <summary>
    /// Keep the screen on while dashboards show; a page can say otherwise. Off by default.
    /// </summary>
    public bool DashboardKeepScreenOn => Get(nameof(DashboardKeepScreenOn), false);
}
