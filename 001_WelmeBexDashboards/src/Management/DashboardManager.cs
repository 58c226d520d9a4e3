/*
 * Keeps the active vehicle's dashboard pages and the links between vehicles and dashboards. Each
 * link is a VehicleDashboard in a vehicle's folder, pairing a dashboard id with its file name;
 * links are changed in the folder list and written through the repository. Pages come from the
 * injected factory, built from files in the dashboard folder in PageIndex order, and are deflated
 * when replaced or removed. InitializeAsync, also run by GetPagesAsync, subscribes to vehicle
 * events once and loads the pages; until then the page list is null. Most operations catch their
 * exceptions and write them to the message log.
 */
using WelmeBex.Core;
using WelmeBex.Core.Logging;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.OBD2.Units;

using WelmeBex.Utilities;
using WelmeBex.Utilities.DashboardManagement.Repository;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Dashboards.Management;

public partial class DashboardManager(
    IVehicleManagementBase vehicleManagement,
    IMessageLogService messageLogService,
    IDirectoryService directoryService,
    IUnitSystemProvider unitSystemProvider,
    IMainThreadService mainThreadService,
    IDashboardPreferences dashboardPreferences,
    IPushButtonGaugeResponder pushButtonGaugeResponder,
    DashboardManager.DashboardPageFactory dashboardPageFactory)
    : ICreateDefaultDashboards,
        IDashboardManager,
        IDashboardImporter
{
    #region Private Fields
    /// <summary>
    /// Writes dashboards and vehicle links, using the same directory service as the helper.
    /// </summary>
    private readonly VehicleDashboardRepository dashboardRepository = new VehicleDashboardRepository(directoryService);
    /// <summary>
    /// Read once at construction; page and copy paths are joined to it.
    /// </summary>
    private readonly string dashboardDirectory = directoryService.DashboardDirectory;
    private readonly IVehicleManagementBase vehicleManagement = vehicleManagement;
    private readonly IMessageLogService messageLogService = messageLogService;
    private readonly IUnitSystemProvider unitSystemProvider = unitSystemProvider;
    private readonly IMainThreadService mainThreadService = mainThreadService;
    private readonly IPushButtonGaugeResponder pushButtonGaugeResponder = pushButtonGaugeResponder;
    private readonly IDashboardPreferences dashboardPreferences = dashboardPreferences;
    private readonly DashboardPageFactory dashboardPageFactory = dashboardPageFactory;

    /// <summary>
    /// Supplies the stored dashboard information and each vehicle's folder of links.
    /// </summary>
    private readonly DashboardHelper dashboardHelper = new DashboardHelper(
        directoryService,
        unitSystemProvider,
        messageLogService,
        dashboardPreferences,
        mainThreadService,
        pushButtonGaugeResponder,
        dashboardPageFactory);

    /// <summary>
    /// Null until the first load; after that the same list is cleared and refilled.
    /// </summary>
    private List<SingleDashboardPage> pages;

    private bool isInitialized;
    #endregion

    #region Constructor and Initialisation
    /// <summary>
    /// Follows the vehicles' changes and loads the active vehicle's pages, once.
    /// </summary>
    public async Task InitializeAsync()
    {
        if (isInitialized)
        {
            return;
        }

        // The flag is set before the await, so a second call made during loading returns at once
        // without waiting for the first.
        isInitialized = true;
        vehicleManagement.ActiveVehicleChanged += VehicleManagement_ActiveVehicleChanged;
        vehicleManagement.VehicleDatabase.VehicleAdded += VehicleDatabase_VehicleAdded;
        vehicleManagement.VehicleDatabase.VehicleDeleted += VehicleDatabase_VehicleDeleted;
        await LoadDashboardsForActiveVehicleAsync();
    }

    public async Task<System.Collections.ObjectModel.ReadOnlyCollection<SingleDashboardPage>> GetPagesAsync()
    {
        // Runs the first load if needed, so pages exist before it is wrapped.
        await InitializeAsync();
        return pages.AsReadOnly();
    }

    /// <summary>
    /// The active vehicle's pages in page order, its default dashboards first linked when it has
    /// none; pages load their items when they are inflated.
    /// </summary>
    public Task LoadDashboardsForActiveVehicleAsync()
    {
        // Existing pages are deflated and cleared first, so a reload keeps none of the old pages.
        DeflateAllPages(true);
        pages ??= new List<SingleDashboardPage>();
        var vehicle = vehicleManagement.ActiveVehicle;
        if (vehicle != null)
        {
            // Default links are made first, so a vehicle with no links gets pages on this same
            // load.
            UpdateAvailableDashboardsForVehicle(vehicle);
            foreach (var dashboardInformation in GetDashboardsForVehicle(vehicle))
            {
                // Each dashboard becomes a page at the end of the list, keeping PageIndex order.
                AddToDashboardPages(dashboardInformation);
            }
        }

        // All work is synchronous; the task is already complete on return.
        return Task.CompletedTask;
    }

    /// <summary>
    /// Maps each link to its dashboard information by id, drops links whose dashboard is not
    /// stored, and sorts the rest by PageIndex.
    /// </summary>
    public List<DashboardInformation> GetDashboardsForVehicle(Vehicle vehicle) =>
        dashboardHelper.GetDashboardFolderForVehicle(vehicle).VehicleDashboards
            .Select(GetDashboardInformation).Where(d => d != null).OrderBy(d => d.PageIndex).ToList();

    /// <summary>
    /// A vehicle with no dashboards is linked to the default ones.
    /// </summary>
    private void UpdateAvailableDashboardsForVehicle(Vehicle vehicle)
    {
        // A null vehicle, or one with any link, is left unchanged.
        if (vehicle != null && dashboardHelper.GetDashboardFolderForVehicle(vehicle).VehicleDashboards.Count == 0)
        {
            foreach (var dashboardInformation in CreateDefaultDashboards())
            {
                LinkDashboardWithVehicle(vehicle, dashboardInformation);
            }
        }
    }

    /// <summary>
    /// The stored dashboards, or a new empty one when there are none.
    /// </summary>
    public IList<DashboardInformation> CreateDefaultDashboards()
    {
        var dashboards = dashboardHelper.GetDashboardInformation();
        // When dashboards are stored, all of them are returned and so all get linked; otherwise
        // one new empty dashboard at page 0 is returned.
        return dashboards.Count > 0 ? dashboards : [NewDashboardInformation(0)];
    }

    private static DashboardInformation NewDashboardInformation(int pageIndex)
    {
        // The N format gives 32 hex digits without hyphens, used both as the id and as the file
        // name's stem.
        var dashboardId = Guid.NewGuid().ToString("N");
        return new DashboardInformation { DashboardId = dashboardId, Filename = dashboardId + ".dashboard", PageIndex = pageIndex };
    }

    /// <summary>
    /// A new empty dashboard after the others, linked with the vehicle; its file is written when
    /// the page is saved.
    /// </summary>
    public DashboardInformation AddNewDashboardPage(Vehicle activeVehicle)
    {
        // The page index is the count of stored dashboards, read before this one is linked and
        // stored: with three stored, the new one gets index 3.
        var dashboardInformation = NewDashboardInformation(dashboardHelper.GetDashboardInformation().Count);
        LinkDashboardWithVehicle(activeVehicle, dashboardInformation);
        return dashboardInformation;
    }

    public DashboardInformation AddNewDashboardPageForAllVehicles(Vehicle activeVehicle)
    {
        var dashboardInformation = AddNewDashboardPage(activeVehicle);
        // Links the same dashboard to every other vehicle; AddNewDashboardPage has already linked
        // the active one.
        foreach (var vehicle in vehicleManagement.VehicleDatabase.FindAll().Where(v => v.Id != activeVehicle.Id))
        {
            LinkDashboardWithVehicle(vehicle, dashboardInformation);
        }

        return dashboardInformation;
    }

    public SingleDashboardPage AddToDashboardPages(DashboardInformation dashboardInformation)
    {
        // The page is appended without being inflated; the page list must already exist.
        var page = CreateDashboardPage(dashboardInformation.Filename);
        page.Id = dashboardInformation.DashboardId;
        pages.Add(page);
        return page;
    }

    /// <summary>
    /// A page for the file, a name in the dashboard folder or a full path.
    /// </summary>
    public SingleDashboardPage CreateDashboardPage(string fileName) =>
        dashboardPageFactory(Path.Combine(dashboardDirectory, fileName), unitSystemProvider, messageLogService, dashboardPreferences, mainThreadService, pushButtonGaugeResponder);

    /// <summary>
    /// Null when no stored dashboard has the link's id.
    /// </summary>
    public DashboardInformation GetDashboardInformation(VehicleDashboard vehicleDashboard) =>
        dashboardHelper.GetDashboardInformation().FirstOrDefault(d => d.DashboardId == vehicleDashboard.DashboardId);

    /// <summary>
    /// The copy goes after the existing dashboards, at an index equal to their count.
    /// </summary>
    public VehicleDashboard CopyDashboardForVehicle(Vehicle vehicle, DashboardInformation dashboardInformation) =>
        CopyDashboardForVehicleWithIndex(vehicle, dashboardInformation, dashboardHelper.GetDashboardInformation().Count);

    /// <summary>
    /// A copy of the dashboard's file as a new dashboard at the page index, linked with the
    /// vehicle.
    /// </summary>
    public VehicleDashboard CopyDashboardForVehicleWithIndex(Vehicle vehicle, DashboardInformation dashboardInformation, int pageIndex)
    {
        var copy = NewDashboardInformation(pageIndex);
        copy.DashboardName = dashboardInformation.DashboardName;
        var file = Path.Combine(dashboardDirectory, dashboardInformation.Filename);
        // A missing source file still yields a linked dashboard, with no file behind it; an
        // existing file at the copy's name is overwritten.
        if (File.Exists(file))
        {
            File.Copy(file, Path.Combine(dashboardDirectory, copy.Filename), true);
        }

        LinkDashboardWithVehicle(vehicle, copy);
        // Returns the link just added, found by its new id; Last throws InvalidOperationException
        // when the folder holds none.
        return dashboardHelper.GetDashboardFolderForVehicle(vehicle).VehicleDashboards.Last(vd => vd.DashboardId == copy.DashboardId);
    }

    /// <summary>
    /// Deflates the page and takes it off the pages; -1 when it isn't one of them.
    /// </summary>
    public int RemoveFromDashboardPages(SingleDashboardPage dashboardPage)
    {
        int index = pages.IndexOf(dashboardPage);
        if (index >= 0)
        {
            pages.RemoveAt(index);
            // The page is deflated only after it has left the list.
            dashboardPage.Deflate();
        }

        return index;
    }

    private void DeflateAllPages(bool removePages = false)
    {
        // Does nothing before the first load; with removePages false, the deflated pages stay in
        // the list.
        if (pages == null)
        {
            return;
        }

        foreach (var page in pages)
        {
            page.Deflate();
        }

        if (removePages)
        {
            pages.Clear();
        }
    }

    public void UpdateAll(IList<VehicleDashboard> vehicleDashboards)
    {
        try
        {
            var existingDashboardInformation = dashboardHelper.GetDashboardInformation();
            // Loops over a copy because pages is changed inside the loop.
            var pagesCopy = new List<SingleDashboardPage>(pages);
            foreach (var page in pagesCopy)
            {
                // Remove pages for which there is no dashboard
                var stillExistsInformation = existingDashboardInformation.Any(di => di.DashboardId == page.Id);
                if (!stillExistsInformation)
                {
                    page.Deflate();
                    pages.Remove(page);
                    continue;
                }

                // SingleOrDefault throws when two links share the page's id; the exception is
                // logged and the remaining pages are left as they are.
                var updatedVehicleDashboard = vehicleDashboards.SingleOrDefault(vd => vd.DashboardId == page.Id);
                var updatedDashboardInformation =
                    existingDashboardInformation.FirstOrDefault(ddi => ddi.DashboardId == page.Id);
                if (updatedVehicleDashboard != null && updatedDashboardInformation != null)
                {
                    // The page takes its file name and layout from the stored dashboard; a page
                    // with no matching link is kept unchanged.
                    page.Filename = updatedDashboardInformation.Filename;
                    page.Update(updatedVehicleDashboard.PageLayout, updatedDashboardInformation.Filename);
                }
            }
        }
        catch (Exception exception)
        {
            messageLogService.WriteException(exception.Message, exception);
        }
    }

    public void DeleteDashboardForAllVehicles(string filename)
    {
        try
        {
            foreach (var vehicle in vehicleManagement.VehicleDatabase.FindAll())
            {
                var dashboardFolder = dashboardHelper.GetDashboardFolderForVehicle(vehicle);

                var vehicleDashboards = dashboardFolder.VehicleDashboards;
                for (var indexA = 0; indexA < vehicleDashboards.Count; indexA++)
                {
                    var vehicleDashboard = vehicleDashboards[indexA];
                    // Links are matched by PageLayout, the file name, not by dashboard id.
                    if (vehicleDashboard.PageLayout != filename)
                    {
                        continue;
                    }

                    vehicleDashboards.RemoveAt(indexA);
                    dashboardRepository.DeleteVehicleDashboard(vehicle.Id, vehicleDashboard);
                    // After RemoveAt the next link moves into this index, so the index steps back
                    // to check it as well.
                    indexA--;
                }
            }

            // The stored dashboard is deleted only after every vehicle's links to that file are
            // gone.
            var existingDashboards = dashboardHelper.GetDashboardInformation();
            var dashboard = existingDashboards.FirstOrDefault(d => d.Filename == filename);
            if (dashboard != null)
            {
                dashboardRepository.Delete(dashboard.DashboardId);
            }

            dashboardHelper.UpdateDashboardPageLayout(fileName: filename);
        }
        catch (Exception exception)
        {
            messageLogService.WriteException(exception.Message, exception);
        }
    }

    public void DeleteDashboard(
        string vehicleDashboardId,
        string dashboardId)
    {
        try
        {
            // The first argument is looked up as a vehicle id.
            var foundVehicle = vehicleManagement.VehicleDatabase.FindById(vehicleDashboardId);
            if (foundVehicle != null)
            {
                var dashboardFolder = dashboardHelper.GetDashboardFolderForVehicle(foundVehicle);
                var vehicleDashboards = dashboardFolder.VehicleDashboards;

                // Only the first link with the dashboard id is removed.
                VehicleDashboard dashboardToRemove = null;
                foreach (var vehicleDashboard in vehicleDashboards)
                {
                    if (vehicleDashboard.DashboardId != dashboardId)
                    {
                        continue;
                    }

                    dashboardToRemove = vehicleDashboard;
                    break;
                }

                if (dashboardToRemove != null)
                {
                    vehicleDashboards.Remove(dashboardToRemove);
                    dashboardRepository.DeleteVehicleDashboard(foundVehicle.Id, dashboardToRemove);
                }
            }

            // The page-layout update runs even when no vehicle was found.
            dashboardHelper.UpdateDashboardPageLayout(dashboardId);
        }
        catch (Exception exception)
        {
            messageLogService.WriteException(exception.Message, exception);
        }
    }

    /// <summary>
    /// Walks each vehicle's links from last to first and deletes each from the list and the
    /// repository, then adds a link to every known dashboard and persists it. Afterwards each
    /// vehicle is linked once to all dashboards.
    /// </summary>
    private void RemoveExistingVehicleLinksAndLinkAllDashboardsToVehicles()
    {
        foreach (var vehicle in vehicleManagement.VehicleDatabase.FindAll())
        {
            var dashboardFolder = dashboardHelper.GetDashboardFolderForVehicle(vehicle);
            var vehicleDashboards = dashboardFolder.VehicleDashboards;
            // Runs from the end so each RemoveAt leaves the links not yet visited in place.
            for (var index = vehicleDashboards.Count - 1; index >= 0; index--)
            {
                dashboardRepository.DeleteVehicleDashboard(vehicle.Id, vehicleDashboards[index]);
                vehicleDashboards.RemoveAt(index);
            }

            var dashboardInformation = dashboardHelper.GetDashboardInformation();
            foreach (var dashboardInfo in dashboardInformation)
            {
                vehicleDashboards.Add(new VehicleDashboard
                {
                    DashboardId = dashboardInfo.DashboardId,
                    PageLayout = dashboardInfo.Filename,
                });
                // For each vehicle, every dashboard and its new link are written;
                // vehicleDashboards[^1] is the link just added.
                dashboardRepository.UpdateDashboard(dashboardInfo);
                dashboardRepository.UpdateVehicleDashboard(vehicle.Id, vehicleDashboards[^1]);
            }
        }
    }

    public void DeleteDashboardLink(string vehicleDashboardId)
    {
        // After the link is deleted, all pages are dropped and listeners are told to reload.
        dashboardHelper.DeleteDashboardLink(vehicleDashboardId);
        RemoveAllPagesAndNotifyReloadRequired();
    }

    public void CreateDefaultDashboardsForVehicles(
        IList<Vehicle> vehicles)
    {
        foreach (var vehicle in vehicles)
        {
            UpdateAvailableDashboardsForVehicle(vehicle);
        }
    }

    public void CreateDefaultDashboardsForVehicle(Vehicle vehicle)
    {
        UpdateAvailableDashboardsForVehicle(vehicle);
    }

    /// <summary>
    /// Adds the link in memory and persists both the dashboard and the link. No check is made for
    /// an existing link, so calling it twice links twice.
    /// </summary>
    public void LinkDashboardWithVehicle(Vehicle vehicle, DashboardInformation dashboardInformation)
    {
        var dashboardFolder = dashboardHelper.GetDashboardFolderForVehicle(vehicle);

        var vehicleDashboards = dashboardFolder.VehicleDashboards;
        var newVehicleDashboard = new VehicleDashboard
        {
            DashboardId = dashboardInformation.DashboardId,
            PageLayout = dashboardInformation.Filename,
        };

        vehicleDashboards.Add(newVehicleDashboard);

        dashboardRepository.UpdateDashboard(dashboardInformation);
        dashboardRepository.UpdateVehicleDashboard(vehicle.Id, newVehicleDashboard);
    }

    public void ResetAllDashboardMinMaxGaugeIndicators()
    {
        // pages is null before the first load, and iterating it then throws
        // NullReferenceException; the same holds for ResetAllDashboardCurrentValues.
        foreach (var page in pages)
        {
            page.ResetAllDashboardMinMaxGaugeIndicators();
        }
    }

    public void ResetAllDashboardCurrentValues()
    {
        foreach (var page in pages)
        {
            page.ResetAllCurrentValues();
        }
    }

    private void RemoveAllPagesAndNotifyReloadRequired()
    {
        try
        {
            // Every page is deflated and cleared before DashboardReloadRequired is raised; an
            // exception from a handler is logged.
            DeflateAllPages(true);
            DashboardReloadRequired?.Invoke(this, EventArgs.Empty);
        }
        catch (Exception exception)
        {
            messageLogService.WriteException(exception.Message, exception);
        }
    }
    #endregion

    #region Event Triggers
    private void VehicleManagement_NewEnhancedDiagnosticLoaded(object sender, EventArgs e)
    {
        try
        {
            // Drops all pages and asks listeners to reload.
            RemoveAllPagesAndNotifyReloadRequired();
        }
        catch (Exception exception)
        {
            messageLogService.WriteException(exception.Message, exception);
        }
    }

    private void VehicleManagement_ActiveVehicleChanged(object sender, VehicleEventArgs e)
    {
        try
        {
            // FindById may return null, which UpdateAvailableDashboardsForVehicle ignores. Pages
            // are deflated but kept, and are not reloaded here.
            var vehicle = vehicleManagement.VehicleDatabase.FindById(e.VehicleId);
            UpdateAvailableDashboardsForVehicle(vehicle);
            DeflateAllPages();
        }
        catch (Exception exception)
        {
            messageLogService.WriteException(exception.Message, exception);
        }
    }

    /// <summary>
    /// Deletes the deleted vehicle's links from the repository, walking backwards from the last
    /// link.
    /// </summary>
    private void VehicleDatabase_VehicleDeleted(object sender, VehicleEventArgs e)
    {
        try
        {
            var vehicles = new[] { e.SelectedVehicle };
            foreach (var foundVehicle in vehicles)
            {
                var dashboardFolder = dashboardHelper.GetDashboardFolderForVehicle(foundVehicle);
                var vehicleDashboards = dashboardFolder.VehicleDashboards;
                for (var index = vehicleDashboards.Count - 1; index >= 0; index--)
                {
                    // Each link is deleted from the repository only; the folder list in memory
                    // keeps it.
                    dashboardRepository.DeleteVehicleDashboard(foundVehicle.Id, vehicleDashboards[index]);
                }
            }
        }
        catch (Exception exception)
        {
            messageLogService.WriteException(exception.Message, exception);
        }
    }

    private void VehicleDatabase_VehicleAdded(object sender, VehicleEventArgs e)
    {
        // Gives a new vehicle the default links; unlike the other handlers, this one does not
        // catch exceptions.
        var foundVehicle = vehicleManagement.VehicleDatabase.FindById(e.VehicleId);
        UpdateAvailableDashboardsForVehicle(foundVehicle);
    }

    /// <summary>
    /// Has an empty body.
    /// </summary>
    private async void DashboardPreferencesOnUseSimpleDashboardManagementChanged(
        object sender,
        BoolChangedEventArgs e)
    {
    }
    #endregion

    #region Events
    /// <summary>
    /// Raised after all pages are dropped, so that listeners can reload them.
    /// </summary>
    public event EventHandler DashboardReloadRequired;

    #endregion

    #region Delegates
    /// <summary>
    /// Receives the full path of the dashboard file, already joined to the dashboard folder.
    /// </summary>
    public delegate SingleDashboardPage DashboardPageFactory(
        string filePath,
        IUnitSystemProvider unitSystemProvider,
        IMessageLogService messageLogService,
        IDashboardPreferences dashboardPreferences,
        IMainThreadService mainThreadService,
        IPushButtonGaugeResponder pushButtonGaugeResponder);
    #endregion
}
