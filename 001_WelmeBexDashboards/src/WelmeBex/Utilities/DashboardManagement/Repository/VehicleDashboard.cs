using SQLite;

namespace WelmeBex.Utilities.DashboardManagement.Repository;

/// <summary>
/// Links a dashboard to a vehicle profile.
/// </summary>
[Table("VehicleDashboards")]
public class VehicleDashboard
{
    [PrimaryKey, AutoIncrement]
    public int LocalId { get; set; }

    [Indexed]
    public string VehicleId { get; set; }

    public string DashboardId { get; set; }

    /// <summary>
    /// The file name of the dashboard's page layout.
    /// </summary>
    public string PageLayout { get; set; }
}
