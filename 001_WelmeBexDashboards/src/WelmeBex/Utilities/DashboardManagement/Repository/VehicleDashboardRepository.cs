using SQLite;
using WelmeBex.Utilities.Services;

namespace WelmeBex.Utilities.DashboardManagement.Repository;

/// <summary>
/// The dashboards and their links to vehicles, in a SQLite database in the dashboard folder.
/// </summary>
public class VehicleDashboardRepository
{
    public const string FileName = "Dashboards.db3";

    private readonly SQLiteConnection connection;

    public VehicleDashboardRepository(IDirectoryService directoryService)
    {
        string directory = Directory.CreateDirectory(directoryService.DashboardDirectory).FullName;
        connection = new SQLiteConnection(Path.Combine(directory, FileName));
        connection.CreateTable<DashboardInformation>();
        connection.CreateTable<VehicleDashboard>();
    }

    public List<DashboardInformation> GetDashboards() => connection.Table<DashboardInformation>().OrderBy(d => d.PageIndex).ToList();

    public List<VehicleDashboard> GetVehicleDashboards(string vehicleId) =>
        connection.Table<VehicleDashboard>().Where(vd => vd.VehicleId == vehicleId).ToList();

    /// <summary>
    /// Stores the dashboard, replacing the one with its id.
    /// </summary>
    public void UpdateDashboard(DashboardInformation dashboardInformation) => connection.InsertOrReplace(dashboardInformation);

    /// <summary>
    /// Deletes the dashboard and its links to vehicles.
    /// </summary>
    public void Delete(string dashboardId)
    {
        connection.Delete<DashboardInformation>(dashboardId);
        connection.Execute("DELETE FROM VehicleDashboards WHERE DashboardId = ?", dashboardId);
    }

    /// <summary>
    /// Stores the vehicle's link to the dashboard; one link per vehicle and dashboard.
    /// </summary>
    public void UpdateVehicleDashboard(string vehicleId, VehicleDashboard vehicleDashboard)
    {
        vehicleDashboard.VehicleId = vehicleId;
        vehicleDashboard.LocalId = connection.Table<VehicleDashboard>()
            .FirstOrDefault(vd => vd.VehicleId == vehicleId && vd.DashboardId == vehicleDashboard.DashboardId)?.LocalId ?? vehicleDashboard.LocalId;

        if (vehicleDashboard.LocalId == 0)
        {
            connection.Insert(vehicleDashboard);
        }
        else
        {
            connection.InsertOrReplace(vehicleDashboard);
        }
    }

    /// <summary>
    /// True while a vehicle links the dashboard.
    /// </summary>
    public bool IsLinked(string dashboardId) => connection.Table<VehicleDashboard>().Any(vd => vd.DashboardId == dashboardId);

    public void DeleteVehicleDashboard(string vehicleId, VehicleDashboard vehicleDashboard) =>
        connection.Execute("DELETE FROM VehicleDashboards WHERE VehicleId = ? AND DashboardId = ?", vehicleId, vehicleDashboard.DashboardId);
}
