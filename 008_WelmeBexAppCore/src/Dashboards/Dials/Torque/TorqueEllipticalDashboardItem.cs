/*
 * A dial that always shows engine torque; its placement, paints and value come from
 * EllipticalDashboardItem.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Dashboards.Dials.Torque;

/// <summary>
/// The engine torque dial.
/// </summary>
public class TorqueEllipticalDashboardItem : EllipticalDashboardItem
{
    public TorqueEllipticalDashboardItem(IDashboardPageLayout layout, IDashboardService dashboardService) : base(layout, dashboardService) { }

    /// <summary>
    /// Read through the base class's PIDs and FormatString.
    /// </summary>
    public override PID PID => PID.Calculated.EngineTorque;
}
