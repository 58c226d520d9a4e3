using System.Threading.Tasks;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Dials;
using WelmeBex.Dashboards.Management;
using WelmeBex.Utilities.DashboardManagement.Repository;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// Represents a service that interfaces with the <see cref="IDashboardManager"/> object to perform various dashboard operations.
    /// </summary>
    public interface IDashboardService : IEnumerable<EllipticalDashboardItem>
    {
        /// <summary>
        /// The dashboard manager instance.
        /// </summary>
        IDashboardManager Manager { get; }
        /// <summary>
        /// Indicates that the database is initialized.
        /// </summary>
        bool IsDatabaseInitialized { get; }
        /// <summary>
        /// Instructs the app to use the simple dashboard manager which is bound to a device directly without an account.
        /// </summary>
        bool UseSimpleDashboardManagement { get; }

        /// <summary>
        /// Asynchronously initializes the dashboard service.
        /// </summary>
        Task InitializeAsync();

        /// <summary>
        /// A page showing the dashboard.
        /// </summary>
        SingleDashboardPage BuildDashboardPage(DashboardInformation dashboardInformation);

        /// <summary>
        /// Stores the dashboard's page index.
        /// </summary>
        void UpdatePageIndex(DashboardInformation dashboardInformation);

        /// <summary>
        /// Takes the dashboard off its vehicle; one that no vehicle shows any more is deleted.
        /// </summary>
        Task DeleteDashboard(DashboardInformation dashboardInformation);

        /// <summary>
        /// Opens an edit of the dashboards of a vehicle the account owns.
        /// </summary>
        Task EditPendingForVehicle(Vehicle vehicle);

        /// <summary>
        /// Gives the account's dashboards a place for a vehicle it doesn't own.
        /// </summary>
        Task AddDashboardForVehicle(Vehicle vehicle);

        /// <summary>
        /// The vehicle's own dashboard at the page index.
        /// </summary>
        Task<DashboardInformation> GetDashboard(Vehicle vehicle, int pageIndex);

        /// <summary>
        /// What the user set up on the vehicle's dashboard with that number.
        /// </summary>
        Task<DashboardUserSettings> GetDashboardUserSettings(string vehicleId, int dashboardNumber);

        /// <summary>
        /// Saves the settings as the dashboard's and links it with the settings' vehicle.
        /// </summary>
        Task AddDashboardToLocalDatabase(DashboardUserSettings dashboardUserSettings, DashboardInformation dashboardInformation, bool linkToVehicle);

        /// <summary>
        /// Adds a blank dashboard to the vehicle at the page index.
        /// </summary>
        Task AddDashboardAsync(string vehicleId, int pageIndex);

        /// <summary>
        /// Keeps a dashboard from the account, in the given version, in the local database.
        /// </summary>
        Task<DashboardInformation> AddRemoteDashboardToLocalDatabase(DashboardInformation dashboardInformation, int version, bool linkToVehicle);

        /// <summary>
        /// Raised when the layout of the dashboard items changes.
        /// </summary>
        event Action DashboardLayoutChanged;

        /// <summary>
        /// Adds a dashboard item; the service lists the items it holds.
        /// </summary>
        void Add(EllipticalDashboardItem dashboardItem);

        void ForEachDashboardItem(Action<EllipticalDashboardItem> action);

        /// <summary>
        /// Writes the page of the quick select's dashboards.
        /// </summary>
        Task SerializeDashboard(string quickSelect, IDashboardPageLayout dashboard);

        /// <summary>
        /// The pages of the vehicle that the quick select names, which becomes the active one; the
        /// active vehicle's with none.
        /// </summary>
        Task<IReadOnlyList<SingleDashboardPage>> GetSerializedDashboards(string quickSelect);

        /// <summary>
        /// The gauge of one of the pages, by its view's id; null when none has it.
        /// </summary>
        DashboardItem GetDashboardItem(Guid gaugeId);

        /// <summary>
        /// Keeps a copy of the gauge on the clipboard.
        /// </summary>
        Task CopyGaugeToClipboard(DashboardItem dashboardItem);

        /// <summary>
        /// Pastes: the gauge on the clipboard is added to the page again, and saved with it.
        /// </summary>
        Task CopyGaugeToClipboard(SingleDashboardPage dashboardPage);

        /// <summary>
        /// The gauge as its page's file holds it.
        /// </summary>
        Task<SerializedDashboardItem> InflateDashboardGauge(DashboardItem dashboardItem);
    }
}
