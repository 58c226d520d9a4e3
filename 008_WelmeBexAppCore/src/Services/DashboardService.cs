/*
 * Serves the app's dashboard calls from the local dashboard manager, with no account involved. It
 * looks up vehicles through the vehicle management service, stamps each dashboard with its vehicle
 * id, and builds, links, copies and deletes dashboards on this device. The account-related calls
 * complete without doing anything. The service keeps three pieces of state: the pages last
 * returned by GetSerializedDashboards, which gauge lookup, copy and inflate search, so that method
 * must run first; a one-gauge clipboard; and a list of elliptical items that it enumerates.
 */
using System.Collections;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Dials;
using WelmeBex.Dashboards.Management;
using WelmeBex.Utilities.DashboardManagement.Repository;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.AppCore.Services
{
    public class DashboardService : IDashboardService
    {
        private readonly IVehicleManagementService vehicleManagementService;
        private readonly IDashboardPreferences dashboardPreferences;
        /// <summary>
        /// Grows only through Add and is never cleared. It is read by ForEachDashboardItem and by
        /// enumerating the service.
        /// </summary>
        private readonly List<EllipticalDashboardItem> dashboardItems = new();

        /// <summary>
        /// The pages last handed out, and the gauge copied from one of them.
        /// </summary>
        private IReadOnlyList<SingleDashboardPage> pages = [];
        /// <summary>
        /// Null until the first copy. Each copy replaces the previous one, and pasting doesn't
        /// clear it.
        /// </summary>
        private SerializedDashboardItem clipboard;

        private readonly WelmeBex.Dashboards.Management.IDashboardManager dashboardManager;

        public WelmeBex.Dashboards.Management.IDashboardManager Manager
        {
            get { return dashboardManager; }
        }

        public bool IsDatabaseInitialized
        {
            get
            {
                // Reads a static backend flag, not the manager's state.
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

        /// <summary>
        /// The bootstrapper awaits this before it creates the default dashboards.
        /// </summary>
        public Task InitializeAsync() => this.dashboardManager.InitializeAsync();

        private Vehicle findVehicle(string vehicleId) => this.vehicleManagementService.VehicleDatabase.FindById(vehicleId);

        /// <summary>
        /// Writes the vehicle's id into each returned dashboard. Later calls can then find the
        /// vehicle again through dashboardInformation.VehicleId.
        /// </summary>
        private List<DashboardInformation> getDashboards(Vehicle vehicle)
        {
            var dashboards = this.dashboardManager.GetDashboardsForVehicle(vehicle);
            dashboards.ForEach(dashboard => dashboard.VehicleId = vehicle.Id);
            return dashboards;
        }

        public SingleDashboardPage BuildDashboardPage(DashboardInformation dashboardInformation)
        {
            var page = this.dashboardManager.CreateDashboardPage(dashboardInformation.Filename);
            // The page takes its Id from the dashboard's DashboardId, so a page can be matched
            // back to its dashboard.
            page.Id = dashboardInformation.DashboardId;
            return page;
        }

        /// <summary>
        /// Links the dashboard to the vehicle again, using the vehicle id stored on it.
        /// </summary>
        public void UpdatePageIndex(DashboardInformation dashboardInformation) =>
            this.dashboardManager.LinkDashboardWithVehicle(findVehicle(dashboardInformation.VehicleId), dashboardInformation);

        public Task DeleteDashboard(DashboardInformation dashboardInformation)
        {
            // Deletes synchronously and returns a completed task.
            this.dashboardManager.DeleteDashboard(dashboardInformation.VehicleId, dashboardInformation.DashboardId);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Account sign-in stand-in: no account is signed in, so there is no account edit to open.
        /// </summary>
        public Task EditPendingForVehicle(Vehicle vehicle) => Task.CompletedTask;

        /// <summary>
        /// Account sign-in stand-in: no account is signed in, so the dashboards stay on this device.
        /// </summary>
        public Task AddDashboardForVehicle(Vehicle vehicle) => Task.CompletedTask;

        /// <summary>
        /// Without an account the vehicle's own dashboard is a copy, on this device, of the one at
        /// the page index.
        /// </summary>
        public Task<DashboardInformation> GetDashboard(Vehicle vehicle, int pageIndex)
        {
            // A pageIndex outside the vehicle's list throws from the List indexer.
            var copy = this.dashboardManager.CopyDashboardForVehicleWithIndex(vehicle, getDashboards(vehicle)[pageIndex], pageIndex);
            // The list is read again because the copy is new. It is found by DashboardId, and
            // First throws if it isn't there.
            return Task.FromResult(getDashboards(vehicle).First(dashboard => dashboard.DashboardId == copy.DashboardId));
        }

        public Task<DashboardUserSettings> GetDashboardUserSettings(string vehicleId, int dashboardNumber)
        {
            // Matches on Number, not the list position. First throws when no dashboard has that
            // number.
            var page = BuildDashboardPage(getDashboards(findVehicle(vehicleId)).First(dashboard => dashboard.Number == dashboardNumber));
            return Task.FromResult(new DashboardUserSettings
            {
                VehicleId = vehicleId,
                DashboardNumber = dashboardNumber,
                PageLayout = File.Exists(page.FilePath) ? File.ReadAllText(page.FilePath) : null,
            });
        }

        public Task AddDashboardToLocalDatabase(DashboardUserSettings dashboardUserSettings, DashboardInformation dashboardInformation, bool linkToVehicle)
        {
            // A null layout leaves any existing page file as it is.
            if (dashboardUserSettings.PageLayout != null)
            {
                File.WriteAllText(BuildDashboardPage(dashboardInformation).FilePath, dashboardUserSettings.PageLayout);
            }

            // PageIndex is updated even when linkToVehicle is false.
            dashboardInformation.PageIndex = dashboardUserSettings.DashboardNumber;
            if (linkToVehicle)
            {
                this.dashboardManager.LinkDashboardWithVehicle(findVehicle(dashboardUserSettings.VehicleId), dashboardInformation);
            }

            return Task.CompletedTask;
        }

        public Task AddDashboardAsync(string vehicleId, int pageIndex)
        {
            // Builds the new dashboard entry from the vehicle id and page index, with the
            // remaining constructor arguments fixed.
            this.dashboardManager.LinkDashboardWithVehicle(findVehicle(vehicleId), new DashboardInformation(vehicleId, pageIndex, null, 1, Guid.Empty));
            return Task.CompletedTask;
        }

        public Task<DashboardInformation> AddRemoteDashboardToLocalDatabase(DashboardInformation dashboardInformation, int version, bool linkToVehicle)
        {
            if (linkToVehicle)
            {
                // Returns the same object it was given, linked or not.
                this.dashboardManager.LinkDashboardWithVehicle(findVehicle(dashboardInformation.VehicleId), dashboardInformation);
            }

            return Task.FromResult(dashboardInformation);
        }

        public event Action DashboardLayoutChanged;

        public void Add(EllipticalDashboardItem dashboardItem) => this.dashboardItems.Add(dashboardItem);

        public void ForEachDashboardItem(Action<EllipticalDashboardItem> action) => this.dashboardItems.ForEach(action);

        /// <summary>
        /// Only a SingleDashboardPage is saved, on the thread pool. Other layouts complete at once
        /// without saving. quickSelect is not read.
        /// </summary>
        public Task SerializeDashboard(string quickSelect, IDashboardPageLayout dashboard) =>
            dashboard is SingleDashboardPage page ? Task.Run(page.Save) : Task.CompletedTask;

        public async Task<IReadOnlyList<SingleDashboardPage>> GetSerializedDashboards(string quickSelect)
        {
            // Matches quickSelect against the vehicle Description and takes the first match. With
            // no match, the active vehicle stays and its dashboards load.
            var vehicle = this.vehicleManagementService.GetVehicles().FirstOrDefault(v => v.Description == quickSelect);
            if (vehicle != null && vehicle.Id != this.vehicleManagementService.ActiveVehicle?.Id)
            {
                await this.vehicleManagementService.SetActiveVehicle(vehicle);
            }

            await this.dashboardManager.LoadDashboardsForActiveVehicleAsync();
            // Caches the pages. Gauge lookup, copy and inflate all search this cache.
            return this.pages = await this.dashboardManager.GetPagesAsync();
        }

        /// <summary>
        /// Returns null when no gauge on the cached pages has that id. A gauge without a View is
        /// skipped.
        /// </summary>
        public DashboardItem GetDashboardItem(Guid gaugeId) =>
            this.pages.SelectMany(page => page.DashboardItems).FirstOrDefault(item => item.View?.Id == gaugeId);

        /// <summary>
        /// Throws if the item is not on a cached page, for example before GetSerializedDashboards
        /// has run.
        /// </summary>
        private SingleDashboardPage pageOf(DashboardItem dashboardItem) => this.pages.First(page => page.DashboardItems.Contains(dashboardItem));

        public Task CopyGaugeToClipboard(DashboardItem dashboardItem)
        {
            // Stores the gauge serialized by its own page, so it can be pasted onto another page.
            this.clipboard = pageOf(dashboardItem).SerializeItem(dashboardItem);
            return Task.CompletedTask;
        }

        public Task CopyGaugeToClipboard(SingleDashboardPage dashboardPage)
        {
            if (this.clipboard != null)
            {
                // Pastes the stored gauge and keeps it, so one copy can be pasted repeatedly.
                // Nothing is pasted when nothing has been copied.
                dashboardPage.AddSerializedItem(this.clipboard);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Serializes the same way as a copy, but returns the result and leaves the clipboard
        /// unchanged.
        /// </summary>
        public Task<SerializedDashboardItem> InflateDashboardGauge(DashboardItem dashboardItem) =>
            Task.FromResult(pageOf(dashboardItem).SerializeItem(dashboardItem));

        /// <summary>
        /// Enumerates the elliptical items added through Add, in the order they were added.
        /// </summary>
        public IEnumerator<EllipticalDashboardItem> GetEnumerator() => this.dashboardItems.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
    }
}
