using WelmeBex.Core.Logging;
using WelmeBex.Utilities.Settings.Dashboards;

namespace WelmeBex.Dashboards.Gauges;

/// <summary>
/// The clock of a dashboard item: a square or a round clock view, as its configuration's shape
/// says, and the sizes an item gives a clock.
/// </summary>
public static class ClockGaugeView
{
    public const float ARC_Width = 0.1F;

    public const float NEEDLE_Edge_Width = 0.02F;

    public const float NEEDLE_Padding_Amount = 0.05F;

    public const int MAJOR_TICKS_Default = 12;

    public static IClockGaugeView Create(PlatformContext context, ClockGaugeConfiguration configuration, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService) =>
        configuration.Shape == ClockGaugeShape.Round
            ? new CircleClockGaugeView(context, configuration, dashboardPreferences, messageLogService)
            : new SquareClockGaugeView(context, configuration, dashboardPreferences, messageLogService);
}
