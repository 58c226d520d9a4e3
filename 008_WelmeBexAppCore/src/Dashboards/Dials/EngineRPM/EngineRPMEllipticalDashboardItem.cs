/*
 * A dial that always shows engine RPM; its placement, paints and value come from
 * EllipticalDashboardItem.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Dashboards.Dials.EngineRPM;

/// <summary>
/// The engine RPM dial.
/// </summary>
public class EngineRPMEllipticalDashboardItem : EllipticalDashboardItem
{
    public EngineRPMEllipticalDashboardItem(IDashboardPageLayout layout, IDashboardService dashboardService) : base(layout, dashboardService) { }

    /// <summary>
    /// Read through the base class's PIDs and FormatString.
    /// </summary>
    public override PID PID => PID.SAE.EngineRPM;
}
