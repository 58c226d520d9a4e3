/*
 * A dial that always shows engine power; its placement, paints and value come from
 * EllipticalDashboardItem.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Dashboards.Dials.Power;

/// <summary>
/// The engine power dial.
/// </summary>
public class PowerEllipticalDashboardItem : EllipticalDashboardItem
{
    public PowerEllipticalDashboardItem(IDashboardPageLayout layout, IDashboardService dashboardService) : base(layout, dashboardService) { }

    /// <summary>
    /// Read through the base class's PIDs and FormatString.
    /// </summary>
    public override PID PID => PID.Calculated.EnginePower;
}
