using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Management;
using WelmeBex.Utilities.Settings.Dashboards;

namespace WelmeBex.AppCore.Services
{
    public class DashboardService : IDashboardService
    {
        private readonly IVehicleManagementService vehicleManagementService;
        private readonly IDashboardPreferences dashboardPreferences;

        private readonly WelmeBex.Dashboards.Management.IDashboardManager dashboardManager;

        public WelmeBex.Dashboards.Management.IDashboardManager Manager
        {
            get { return dashboardManager; }
        }

        public bool IsDatabaseInitialized
        {
            get
            {
                // Reads shared backend state rather than anything this service owns, so the value
                // can change without the service knowing.
                return Constants.BackendStateInfo.IsDatabaseInitialized;
            }
        }

        /// <summary>
        /// This getter writes to preferences: if the flag is missing or does not hold true, it is
        /// stored as true first, so in practice it always returns true.
        /// </summary>
        public bool UseSimpleDashboardManagement
        {
            get
            {
                /* If use simple dashboard management is not set, then set it to true; this is the default
                 * way that the software will work - feature flags for tht new way */
                if
                (
                    !this.dashboardPreferences.UseSimpleDashboardManagement.Exists
                    ||
                    !this.dashboardPreferences.UseSimpleDashboardManagement.Contains(true)
                )
                {
                    // Writes the default value so that later reads find an existing true flag.
                    this.dashboardPreferences.UseSimpleDashboardManagement.Set(true);
                }

                return this.dashboardPreferences.UseSimpleDashboardManagement.Get();
            }
        }

        public DashboardService
        (
            IVehicleManagementService vehicleManagementService,
            IDashboardPreferences dashboardPreferences,
            IDashboardManager dashboardManager
        )
        {
            this.vehicleManagementService = vehicleManagementService;
            this.dashboardPreferences = dashboardPreferences;
            this.dashboardManager = dashboardManager;
        }
    }
}
