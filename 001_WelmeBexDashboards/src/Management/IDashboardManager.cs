using WelmeBex.Utilities;
using WelmeBex.Utilities.DashboardManagement.Repository;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.VehicleManagement;
using System.Collections.ObjectModel;

namespace WelmeBex.Dashboards.Management
{
    /// <summary>
    /// Manages the display and layout of dashboard pages.
    /// </summary>
    public interface IDashboardManager : IDashboardImporter
    {
        /// <summary>
        /// Asynchronously initializes the dashboard manager, ensuring all required data and resources are loaded before use.
        /// </summary>
        /// <returns>A task that represents the asynchronous initialization operation.</returns>
        Task InitializeAsync();

        /// <summary>
        /// Gets the pages asynchronous.
        /// </summary>
        /// <returns></returns>
        Task<ReadOnlyCollection<SingleDashboardPage>> GetPagesAsync();
        /// <summary>
        /// Adds a new dashboard page for the active vehicle.
        /// </summary>
        /// <param name="activeVehicle">The active vehicle.</param>
        /// <returns></returns>
        DashboardInformation AddNewDashboardPage(Vehicle activeVehicle);

        /// <summary>
        /// Adds a new dashboard page for all vehicles.
        /// </summary>
        /// <param name="activeVehicle">The active vehicle.</param>
        /// <returns></returns>
        DashboardInformation AddNewDashboardPageForAllVehicles(Vehicle activeVehicle);

        /// <summary>
        /// Adds to dashboard pages.
        /// </summary>
        /// <param name="dashboardInformation">The dashboard information.</param>
        /// <returns></returns>
        SingleDashboardPage AddToDashboardPages(DashboardInformation dashboardInformation);
        /// <summary>
        /// Copies the dashboard for vehicle.
        /// </summary>
        /// <param name="vehicle">The vehicle.</param>
        /// <param name="dashboardInformation">The dashboard information.</param>
        /// <returns></returns>
        VehicleDashboard CopyDashboardForVehicle(Vehicle vehicle, DashboardInformation dashboardInformation);
        /// <summary>
        /// Copies the dashboard for vehicle with index.
        /// </summary>
        /// <param name="vehicle">The vehicle.</param>
        /// <param name="dashboardInformation">The dashboard information.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <returns></returns>
        VehicleDashboard CopyDashboardForVehicleWithIndex(Vehicle vehicle, DashboardInformation dashboardInformation, int pageIndex);
        /// <summary>
        /// Creates the default dashboards for vehicle.
        /// </summary>
        /// <param name="vehicle">The vehicle.</param>
        void CreateDefaultDashboardsForVehicle(Vehicle vehicle);
        /// <summary>
        /// Creates the default dashboards for vehicles.
        /// </summary>
        /// <param name="vehicles">The vehicles.</param>
        void CreateDefaultDashboardsForVehicles(IList<Vehicle> vehicles);
        /// <summary>
        /// Deletes the dashboard.
        /// </summary>
        /// <param name="vehicleDashboardId">The vehicle dashboard identifier.</param>
        /// <param name="dashboardId">The dashboard identifier.</param>
        void DeleteDashboard(string vehicleDashboardId, string dashboardId);
        /// <summary>
        /// Deletes the dashboard for all vehicles.
        /// </summary>
        /// <param name="filename">The filename.</param>
        void DeleteDashboardForAllVehicles(string filename);
        /// <summary>
        /// Deletes the dashboard link.
        /// </summary>
        /// <param name="vehicleDashboardId">The vehicle dashboard identifier.</param>
        void DeleteDashboardLink(string vehicleDashboardId);
        /// <summary>
        /// Creates the dashboard page.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        SingleDashboardPage CreateDashboardPage(string fileName);
        /// <summary>
        /// Gets the dashboard information.
        /// </summary>
        /// <param name="vehicleDashboard">The vehicle dashboard.</param>
        /// <returns></returns>
        DashboardInformation GetDashboardInformation(VehicleDashboard vehicleDashboard);
        /// <summary>
        /// Links the dashboard with vehicle.
        /// </summary>
        /// <param name="vehicle">The vehicle.</param>
        /// <param name="dashboardInformation">The dashboard information.</param>
        void LinkDashboardWithVehicle(Vehicle vehicle, DashboardInformation dashboardInformation);
        /// <summary>
        /// Asynchronously Loads the dashboards for active vehicle.
        /// </summary>
        Task LoadDashboardsForActiveVehicleAsync();

        /// <summary>
        /// The vehicle's dashboards, in page order.
        /// </summary>
        List<DashboardInformation> GetDashboardsForVehicle(Vehicle vehicle);

        /// <summary>
        /// Removes from dashboard pages.
        /// </summary>
        /// <param name="dashboardPage">The dashboard page.</param>
        /// <returns></returns>
        int RemoveFromDashboardPages(SingleDashboardPage dashboardPage);
        /// <summary>
        /// Updates all.
        /// </summary>
        /// <param name="vehicleDashboards">The vehicle dashboards.</param>
        void UpdateAll(IList<VehicleDashboard> vehicleDashboards);
        /// <summary>
        /// Resets all dashboard min and max gauge indicators.
        /// </summary>
        void ResetAllDashboardMinMaxGaugeIndicators();
        /// <summary>
        /// Resets all dashboard current values.
        /// </summary>
        void ResetAllDashboardCurrentValues();

        /// <summary>
        /// Occurs when [dashboard reload required].
        /// </summary>
        event EventHandler DashboardReloadRequired;
    }
}
