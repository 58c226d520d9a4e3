using SQLite;
using WelmeBex.Dashboards;

namespace WelmeBex.Utilities.DashboardManagement.Repository;

/// <summary>
/// A stored dashboard: its file and its place among the dashboard pages.
/// </summary>
[Table("Dashboards")]
public class DashboardInformation
{
    public DashboardInformation()
    {
    }

    /// <summary>
    /// A new dashboard of the vehicle at the page index, with a file of its own; the template's id
    /// is empty for a dashboard made on this device. The version is the account's copy of it,
    /// which a dashboard kept on this device has not.
    /// </summary>
    public DashboardInformation(string vehicleId, int pageIndex, string dashboardName, int version, Guid templateId)
    {
        DashboardId = Guid.NewGuid().ToString("N");
        Filename = DashboardId + ".dashboard";
        VehicleId = vehicleId;
        PageIndex = pageIndex;
        DashboardName = dashboardName;
        TemplateId = templateId;
    }

    [PrimaryKey]
    public string DashboardId { get; set; }

    /// <summary>
    /// The dashboard's file name in the dashboard folder.
    /// </summary>
    public string Filename { get; set; }

    public string DashboardName { get; set; }

    public int PageIndex { get; set; }

    /// <summary>
    /// The account template the dashboard came from; empty when it was made on this device.
    /// </summary>
    public Guid TemplateId { get; set; }

    /// <summary>
    /// The vehicle whose dashboards it was read among; not stored, as dashboards are linked to
    /// vehicles.
    /// </summary>
    [Ignore]
    public string VehicleId { get; set; }

    /// <summary>
    /// The dashboard's number among its vehicle's dashboards.
    /// </summary>
    [Ignore]
    public int Number => PageIndex;

    /// <summary>
    /// How the dashboard shows in the dashboard selector; not stored.
    /// </summary>
    [Ignore]
    public DashboardSelectorSelectionStates SelectionState { get; set; }
}
