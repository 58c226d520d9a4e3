using SQLite;
using WelmeBex.Dashboards;

namespace WelmeBex.Utilities.DashboardManagement.Repository;

/// <summary>
/// A stored dashboard: its file and its place among the dashboard pages.
/// </summary>
[Table("Dashboards")]
public class DashboardInformation
{
    [PrimaryKey]
    public string DashboardId { get; set; }

    /// <summary>
    /// The dashboard's file name in the dashboard folder.
    /// </summary>
    public string Filename { get; set; }

    public string DashboardName { get; set; }

    public int PageIndex { get; set; }

    /// <summary>
    /// How the dashboard shows in the dashboard selector; not stored.
    /// </summary>
    [Ignore]
    public DashboardSelectorSelectionStates SelectionState { get; set; }
}
