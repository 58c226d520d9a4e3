/*
 * A dial that always shows vehicle speed; its placement, paints and value come from
 * EllipticalDashboardItem.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Dashboards.Dials.Speed;

/// <summary>
/// The vehicle speed dial.
/// </summary>
public class SpeedEllipticalDashboardItem : EllipticalDashboardItem
{
    public SpeedEllipticalDashboardItem(IDashboardPageLayout layout, IDashboardService dashboardService) : base(layout, dashboardService) { }

    /// <summary>
    /// Read through the base class's PIDs and FormatString.
    /// </summary>
    public override PID PID => PID.SAE.VehicleSpeed;
}
