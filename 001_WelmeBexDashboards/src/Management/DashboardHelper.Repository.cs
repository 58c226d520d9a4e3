namespace WelmeBex.Dashboards.Management
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using WelmeBex.Core;
    using WelmeBex.Core.Logging;
    using WelmeBex.Dashboards.Gauges;
    using WelmeBex.OBD2.Units;
    using WelmeBex.Utilities;
    using WelmeBex.Utilities.DashboardManagement.Repository;
    using WelmeBex.Utilities.Services;
    using WelmeBex.Utilities.Settings.Dashboards;
    using WelmeBex.Utilities.VehicleManagement;

    /// <summary>
    /// The dashboard helper of the dashboard manager: the stored dashboards, their links to
    /// vehicles and their files in the dashboard folder.
    /// </summary>
    public partial class DashboardHelper
    {
        private readonly VehicleDashboardRepository dashboardRepository;

        public DashboardHelper(IDirectoryService directoryService, IUnitSystemProvider unitSystemProvider, IMessageLogService messageLogService,
            IDashboardPreferences dashboardPreferences, IMainThreadService mainThreadService, IPushButtonGaugeResponder pushButtonGaugeResponder,
            DashboardManager.DashboardPageFactory dashboardPageFactory)
        {
            this.dashboardDirectory = directoryService.DashboardDirectory;
            this.dashboardRepository = new VehicleDashboardRepository(directoryService);
        }

        /// <summary>
        /// The stored dashboards, in page order.
        /// </summary>
        public List<DashboardInformation> GetDashboardInformation() => this.dashboardRepository.GetDashboards();

        /// <summary>
        /// The vehicle's links to its dashboards.
        /// </summary>
        public DashboardFolder GetDashboardFolderForVehicle(Vehicle vehicle) => new(this.dashboardRepository.GetVehicleDashboards(vehicle.Id));

        /// <summary>
        /// Brings the page layouts up to date after links were removed: a dashboard that no vehicle
        /// links any more is deleted with its file and the file's backup.
        /// </summary>
        public void UpdateDashboardPageLayout(string dashboardId = null, string fileName = null)
        {
            var dashboard = this.GetDashboardInformation().FirstOrDefault(d => d.DashboardId == dashboardId || d.Filename == fileName);
            if (dashboard != null)
            {
                if (this.dashboardRepository.IsLinked(dashboard.DashboardId))
                {
                    return;
                }

                this.dashboardRepository.Delete(dashboard.DashboardId);
                fileName = dashboard.Filename;
            }

            if (fileName != null)
            {
                var file = Path.Combine(this.dashboardDirectory, fileName);
                File.Delete(file);
                File.Delete($"{file}.bkp");
            }
        }

        /// <summary>
        /// Removes the links of the vehicle with that id to its dashboards; the dashboards stay.
        /// </summary>
        public void DeleteDashboardLink(string vehicleDashboardId)
        {
            foreach (VehicleDashboard vehicleDashboard in this.dashboardRepository.GetVehicleDashboards(vehicleDashboardId))
            {
                this.dashboardRepository.DeleteVehicleDashboard(vehicleDashboardId, vehicleDashboard);
            }
        }

        /// <summary>
        /// A vehicle's links to its dashboards.
        /// </summary>
        public record DashboardFolder(List<VehicleDashboard> VehicleDashboards);
    }
}
