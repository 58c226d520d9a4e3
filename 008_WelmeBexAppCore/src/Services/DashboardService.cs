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
        /// Dashboards bound to this device, with no account; the preference is true unless set
        /// otherwise.
        /// </summary>
        public bool UseSimpleDashboardManagement => this.dashboardPreferences.UseSimpleDashboardManagement;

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

        /// <summary>
        /// The app's dashboard service, on the registered dashboard manager.
        /// </summary>
        public static IDashboardService Create(IServiceProvider serviceProvider) => new DashboardService
        (
            (IVehicleManagementService)serviceProvider.GetService(typeof(IVehicleManagementService)),
            (IDashboardPreferences)serviceProvider.GetService(typeof(IDashboardPreferences)),
            (IDashboardManager)serviceProvider.GetService(typeof(IDashboardManager))
        );

        public Task InitializeAsync() => this.dashboardManager.InitializeAsync();
    }
}
