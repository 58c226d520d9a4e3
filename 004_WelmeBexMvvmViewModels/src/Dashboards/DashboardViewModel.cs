using System.Diagnostics;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.InAppPurchasing;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.Utilities;
using WelmeBex.Utilities.DashboardManagement.Repository;
using WelmeBex.Utilities.Settings;
using Helpers = WelmeBex.Utilities.Helpers;
using PID = WelmeBex.OBD2.Parameters.PID;
using Preferences = WelmeBex.Utilities.Settings.Preferences;

namespace WelmeBex.Mvvm.ViewModels.Dashboards;

public partial class DashboardViewModel(
    ScanTool scantool,
    IPIDMonitor pidMonitor,
    Preferences preferences,
    IVehicleManagementService vehicleManagementService,
    IDashboardService dashboardService,
    IDialogService dialogService,
    IErrorService errorService,
    INavigationService navigationService,
    IMainThreadService mainThreadService,
    IDeviceDisplayService deviceDisplayService)
    : ObservableViewModel, ILifecycleResponder, IOnLongClickListener, IEditModeListener, IReadPIDs,
        IDashboardPageHost
{
    private readonly ScanTool scantool = scantool;
    private readonly IPIDMonitor pidMonitor = pidMonitor;
    private readonly Preferences preferences = preferences;
    private readonly IVehicleManagementService vehicleManagementService = vehicleManagementService;
    private readonly IDashboardService dashboardService = dashboardService;
    private readonly IDialogService dialogService = dialogService;
    private readonly IErrorService errorService = errorService;
    private readonly INavigationService navigationService = navigationService;
    private readonly IMainThreadService mainThreadService = mainThreadService;
    private readonly IDeviceDisplayService deviceDisplayService = deviceDisplayService;

    private DashboardDrawingThread dashboardDrawingThread => field ??=
        new DashboardDrawingThread(errorService, mainThreadService, () => activeDashboardLayout!.Dashboard);

    private bool isDisplayingDashboardManagementPage;
    private bool isLoadingAndSettingDashboards;
    private IToolbarManager? toolbarManager;
    private bool isHudModeEnabled = false;

    public ObservableRangeCollection<IDashboardPageLayout> DashboardLayouts { get; } = [];

    IReadOnlyList<IDashboardPageLayout> IDashboardPageHost.DashboardLayouts => DashboardLayouts;

    public bool UseSimpleDashboardManagement { get; } = false;

    private SerializedDashboardItem? _serializedDashboardItem;

    private SerializedDashboardItem SerializedDashboardItem
    {
        set => _serializedDashboardItem = value;
    }

    private IDashboardPageLayout? activeDashboardLayout;

    public IDashboardPageLayout? ActiveDashboardLayout
    {
        get => activeDashboardLayout;
        private set => activeDashboardLayout = value;
    }

    private bool isInitializing = true;

    public bool IsInitializing
    {
        get => isInitializing;
        private set => SetProperty(ref isInitializing, value);
    }

    private int activeDashboardIndex = 0;

    public int ActiveDashboardIndex
    {
        get => activeDashboardIndex;
        set => activeDashboardIndex = value;
    }

    /// <summary>
    /// Shows the page at the index (Next Dashboard) and reads its PIDs; the combined page and the
    /// page per VIN are shown themselves, not the first page they hold. The screen loaded and
    /// inflated every page as it loaded them (PrepareForDrawing), and Inflate loads one only if it
    /// isn't, so no page is read from its file again here.
    /// </summary>
    public void ShowDashboardAt(int index)
    {
        if (index != activeDashboardIndex && DashboardLayouts.ElementAtOrDefault(index) is { } layout)
        {
            layout.Inflate(preferences.BluetoothDeviceId, scantool.IsSimulationModeEnabled);
            setActiveDashboardPage(layout);
        }
    }

    private bool isPagingEnabled;

    public bool IsPagingEnabled
    {
        get => isPagingEnabled;
        private set => SetProperty(ref isPagingEnabled, value);
    }

    private string emptyText = "No Dashboard Loaded";

    public string EmptyText
    {
        get => emptyText;
        private set => SetProperty(ref emptyText, value);
    }

    public void RegisterToolbarManager(IToolbarManager manager) =>
        toolbarManager = manager;

    private void clearAndDeflateAllDashboards()
    {
        foreach (var dashboard in DashboardLayouts.OfType<SingleDashboardPage>())
            dashboard.Deflate();

        DashboardLayouts.Clear();
    }

    private void setActiveDashboardPage(IDashboardPageLayout dashboard,
        bool setActiveDashboardIndex = true)
    {
        if (setActiveDashboardIndex)
            ActiveDashboardIndex = DashboardLayouts.IndexOf(dashboard);

        // Drawing is paused while the active page and reader configuration change, so no frame is
        // drawn against a half-switched page; resume comes only after the readers are
        // reconfigured.
        dashboardDrawingThread.RequestPause();
        dashboardDrawingThread.Start();
        activeDashboardLayout = dashboard;
        // IsScreenOn is nullable, so comparing with true makes an unset value mean the screen may
        // sleep.
        DeviceDisplay.Current.KeepScreenOn = dashboard.IsScreenOn == true;

        // Runs after activeDashboardLayout is assigned, because reconfiguration reads RequiredPIDs
        // from the layout that was just set.
        reconfigureReadersForDashboardChanges();

        dashboardDrawingThread.RequestResume();
    }

    private void PreloadDashboardAtIndex(int index)
    {
        // Out-of-range indexes are ignored, so callers may pass the index after the last page
        // without checking.
        if (index < 0 || index >= DashboardLayouts.Count) return;

        // Only SingleDashboardPage entries can be preloaded; other layout types give null and are
        // skipped.
        var singleDashboardPage = DashboardLayouts[index] as SingleDashboardPage;
        singleDashboardPage?.Preload(preferences,
            preferences.BluetoothDeviceId, scantool.IsSimulationModeEnabled);
    }

    private void reconfigureReadersForDashboardChanges()
    {
        if (activeDashboardLayout is not null)
        {
            // The monitor gets both the PIDs this page needs and the rest as unused, so it can
            // stop reading values that no gauge on screen shows.
            pidMonitor.ReconfigureReadersForDashboardChanges(activeDashboardLayout.RequiredPIDs,
                activeDashboardLayout.AllOtherUnusedPIDs);
            // Paging is switched off while the active layout shows only CAN bus gauges.
            IsPagingEnabled = !activeDashboardLayout.HasOnlyCanBusGauges;
            // The layout's gauges changed, so the screen shows them afresh.
            OnPropertyChanged(nameof(ActiveDashboardLayout));

            // The screen-on setting is pushed to the device only when the page differs from the
            // stored preference, the call is off the main thread and the device supports keeping
            // the screen on.
            if (activeDashboardLayout is SingleDashboardPage singleDashboardPage &&
                preferences.DashboardKeepScreenOn != singleDashboardPage.IsScreenOn &&
                Helpers.IsOffTheMainThread && deviceDisplayService.CanKeepScreenOn())
            {
                // An unset value means the screen may sleep, as when the page was shown.
                deviceDisplayService.SetIsScreenOn(singleDashboardPage.IsScreenOn == true);
            }
        }
    }

    private void PIDMonitor_NewPIDResponseArrived(object? sender, PIDResponseEventArgs e)
    {
        // A value read goes to the page shown, whose gauges draw it at their next refresh.
        if (e.PIDResponse is PIDResponse pidResponse)
            activeDashboardLayout?.SetPIDResponse(pidResponse);
    }

    private async void HandleDashboardReloadRequired(object? sender, EventArgs e)
    {
        // Cleared before reloading so that edit mode entered during the reload is not blocked by a
        // stale loading flag.
        isLoadingAndSettingDashboards = false;
        await ToggleDashboardManagementLayout(false);
        await loadDashboardPagesFromDatabase();
        await dialogService.DisplayToast(
            "Dashboards reloaded & scan tool settings applied.");
    }

    public PID[] RequiredPIDs => activeDashboardLayout?.RequiredPIDs ?? [];
    public event EventHandler? RequiredPIDsChanged;

    private void OnRequiredPIDsChanged(EventArgs e)
    {
        // The handler is copied to a local first so a subscriber that detaches between the null
        // check and the call cannot cause a null dereference.
        var temp = RequiredPIDsChanged;

        temp?.Invoke(this, e);
    }

    [RelayCommand]
    private async Task addDisplay()
    {
        await ToggleDashboardManagementLayout(false);
        if (activeDashboardLayout is null)
            return;

        var dashboard = activeDashboardLayout.Dashboard;
        // A new display is suggested in the middle of the page; it shows once it is added.
        await navigationService.Dashboard.OpenAddNewDisplayPageAsync(new AddNewDisplayState
        {
            SuggestedLocation = new PanelLayoutLocation(30, 30, 35, 35),
            DashboardPage = dashboard,
            OnNewDisplayAdded = () => mainThreadService.BeginInvokeOnMainThread(() =>
            {
                dashboard.InvalidateLayout();
                reconfigureReadersForDashboardChanges();
            })
        });
    }

    [RelayCommand]
    private async Task addDashboard()
    {
        await ToggleDashboardManagementLayout(false, true);
        // Dashboards belong to a vehicle; without one, the user is told, as on removing one.
        if (vehicleManagementService.ActiveVehicle is null)
        {
            await dialogService.DisplayOKAlert("Information", "No vehicle quick selects found," +
                " add one on the Vehicle Manager to pair a vehicle.");
            return;
        }

        dashboardService.Manager.AddNewDashboardPage(vehicleManagementService.ActiveVehicle);
        await loadDashboardPagesFromDatabase();
    }

    [RelayCommand]
    private async Task removeDashboard()
    {
        try
        {
            var result =
                await vehicleManagementService.DeserializeAndSplitVehicleQuickSelectList();
            // With no vehicle quick selects there is nothing to load dashboards for, so the pages
            // are torn down and the empty text is shown.
            if (result.Item1.Count is 0)
            {
                isLoadingAndSettingDashboards = false;
                clearAndDeflateAllDashboards();
                EmptyText = "No Dashboard Loaded";
                await dialogService.DisplayOKAlert("Information", "No vehicle quick selects found," +
                    " add one on the Vehicle Manager to pair a vehicle.");
            }
            else
            {
                isLoadingAndSettingDashboards = false;

                // The shown page is unlinked from the active vehicle.
                dashboardService.Manager.DeleteDashboard(vehicleManagementService.ActiveVehicle.Id, activeDashboardLayout!.Dashboard.Id);
                // This call is not awaited, so the reload below can start before the pop and push
                // navigation has finished.
                ToggleDashboardManagementLayout(false, true, true);
                await loadDashboardPagesFromDatabase();
                await dialogService.DisplayToast(
                    "Dashboards reloaded & scan tool settings applied.");
            }
        }
        catch (SQLite.SQLiteException ex)
        {
            await errorService.ShowError(ex);
            isLoadingAndSettingDashboards = false;
            await dialogService.DisplayToast(
                "Database still is loading, try again in a minute..");
        }
    }

    [RelayCommand]
    private async Task manageDashboards()
    {
        await ToggleDashboardManagementLayout(!isDisplayingDashboardManagementPage);
        if (isDisplayingDashboardManagementPage)
            await toolbarManager!.EditToolbar();
        else await toolbarManager!.DefaultToolbar();

        // The pages are reloaded when the management page reports changes; closing it ends managing.
        if (!isDisplayingDashboardManagementPage)
            return;
        if (await navigationService.Dashboard.OpenDashboardManagementAsync())
            await loadDashboardPagesFromDatabase();
        await ToggleDashboardManagementLayout(false);
        await toolbarManager!.DefaultToolbar();
    }

    [RelayCommand]
    private async Task configureDashboardSettings()
    {
        isLoadingAndSettingDashboards = true;
        await ToggleDashboardManagementLayout(true);

        // A null colour means the settings were cancelled.
        var dashboard = activeDashboardLayout?.Dashboard;
        if (dashboard is not null && await navigationService.Dashboard.OpenDashboardSettingsPageAsync(dashboard) is { } color)
        {
            dashboard.BackgroundColor = color;
            dashboard.Save();
            setActiveDashboardPage(activeDashboardLayout!);
        }
        isLoadingAndSettingDashboards = false;
        await ToggleDashboardManagementLayout(false);
    }

    private async Task loadDashboardPagesFromDatabase()
    {
        // The tuple order matters: the first item is the list of quick select names and the second
        // is the active vehicle.
        var (vehicleNames, activeVehicle) = await
            vehicleManagementService.DeserializeAndSplitVehicleQuickSelectList();
        await loadDashboards(activeVehicle);
        var isLoaded = DashboardLayouts.Count > 0;

        IsPagingEnabled = preferences.AllowScreenSwiping && isLoaded;

        if (isLoaded)
        {
#if LONG_TERM_PROFILING
            // The scan tool's long-term profiling and its scan-tool-specific settings are another
            // version's; this library has neither, so these lines stay out as they were written.
            // Long-term profiling and scan tool settings are applied only when at least one page
            // loaded.
            scantool.IsLongTermProfilingEnabled = true;
            scantool.ApplyAllScanToolSpecificSettings();
#endif

            // The active vehicle name is saved only when more than one quick select exists; with
            // one or none an empty name is stored.
            var vehicleName = vehicleNames.Count is > 1 ? activeVehicle : "";

            await vehicleManagementService.SerializeVehicleQuickSelectList(vehicleNames,
                vehicleName);
        }
    }

    private async Task loadDashboards(string? quickSelect)
    {
        // Every page currently shown is written back before the collection is cleared, so unsaved
        // gauge changes are not lost on reload.
        await Task.WhenAll(DashboardLayouts.Select(dashboard => dashboardService
            .SerializeDashboard(quickSelect, dashboard)));

        // Pages are deflated before they are removed from the collection, so their resources are
        // released first.
        clearAndDeflateAllDashboards();

        var dashboards = await dashboardService.GetSerializedDashboards(quickSelect);

        if (dashboards.Count is 0)
        {
            EmptyText = "No Dashboard Loaded";
            // With no saved dashboards the management layout is toggled so the user can create
            // one.
            await ToggleDashboardManagementLayout(true);
        }
        else
        {
            EmptyText = "";
            IsInitializing = true;

            var firstPageWithOnlyCanBusGauges = new DashboardPage();

            var x = 0;
            foreach (var singleDashboardPage in dashboards)
            {
                singleDashboardPage.SetOnLongClickListener(this);
                await singleDashboardPage.PrepareForDrawing(preferences);
                DashboardLayouts.Add(singleDashboardPage);

                // Every page after the first that holds only CAN bus gauges is replicated into one
                // combined page. The first page, and any mixed page, only adds its gauge
                // components.
                if (x > 0 && singleDashboardPage.HasOnlyCanBusGauges)
                    firstPageWithOnlyCanBusGauges.ReplicateGaugeCellsAndAddDashboard(
                        singleDashboardPage);
                else firstPageWithOnlyCanBusGauges.AddGaugeComponents(singleDashboardPage);

                x++;
            }

            // The combined page is placed at index 0 only when it gained at least one gauge view.
            if (firstPageWithOnlyCanBusGauges.GaugeViews.Length > 0)
                DashboardLayouts.Insert(0, firstPageWithOnlyCanBusGauges);

            // The per-VIN page is allowed only when the combined grid is exactly 1 row by 2
            // columns.
            var canUsePersistDashboardPageByVin = firstPageWithOnlyCanBusGauges.Rows is 1 &&
                firstPageWithOnlyCanBusGauges.Columns is 2;

            // activeDashboardIndex is kept within the pages loaded, for example after one was
            // removed; the page at it is the one shown.
            activeDashboardIndex = Math.Min(activeDashboardIndex, DashboardLayouts.Count - 1);
            var activeLayout = DashboardLayouts[activeDashboardIndex];

            // activeDashboardIndex is used without a bounds check, so it must be below
            // DashboardLayouts.Count here; the per-VIN page is also inserted at 0, which shifts
            // every later index by one.
            if (DashboardLayouts[activeDashboardIndex].HasOnlyCanBusGauges &&
                DashboardLayouts.Count > 1 && canUsePersistDashboardPageByVin)
            {
                var personalizedDashboardPageByVin = new PersonalizedDashboardPageByVin(
                    showMenuCommand,
                    manageDashboardsCommand) { HostViewModel = this };
                personalizedDashboardPageByVin.Inflate(preferences.BluetoothDeviceId,
                    scantool.IsSimulationModeEnabled);
                DashboardLayouts.Insert(0, personalizedDashboardPageByVin);
            }
            else
            {
                DashboardLayouts[activeDashboardIndex].Inflate(preferences.BluetoothDeviceId,
                    scantool.IsSimulationModeEnabled);
                // With paging on, the page after the active one is preloaded; with paging off,
                // page 0 is preloaded. For example, with active index 2 and paging on, page 3 is
                // preloaded, if it exists.
                var dashboardToPreload = IsPagingEnabled ? activeDashboardIndex + 1 : 0;
                if (DashboardLayouts.Count > 1 && dashboardToPreload < DashboardLayouts.Count)
                    await Task.Run(() => PreloadDashboardAtIndex(dashboardToPreload));
            }

            setActiveDashboardPage(activeLayout);

            // IsInitializing is cleared only after the toolbar is reset. An exception before this
            // line leaves it true.
            await toolbarManager!.DefaultToolbar();
            IsInitializing = false;
        }
    }


    [RelayCommand]
    private async Task showMenu()
    {
        var result = await dialogService.DisplayActionSheet("Menu", "Close", null, "Edit Dashboards",
            "Load Default Dashboards");
        switch (result.WasButtonSelected ? result.SelectedButtonIndex : -1)
        {
            case -1:
                await dialogService.DisplayToast("Cancelled Command.");
                break;
            case 0:
                await manageDashboardsCommand.ExecuteAsync(null);
                break;
            case 1:
                await loadDefaultDashboardsCommand.ExecuteAsync(null);
                break;
        }
    }

    [RelayCommand]
    private async Task paste()
    {
        var page = activeDashboardLayout;
        // A single page that is not in replication mode gets a clipboard gauge copy; replicated or
        // combined pages fall through to adding a dashboard.
        if (page is SingleDashboardPage singleDashboardPage
            && !singleDashboardPage.IsReplicationMode)
        {
            await dashboardService.CopyGaugeToClipboard(singleDashboardPage);
            reconfigureReadersForDashboardChanges();
        }
        else if (page is SingleDashboardPage or DashboardPage)
        {
            await addDashboard();
        }
    }


    [RelayCommand]
    private async Task toggleHudMode()
    {
        var skInformation = await vehicleManagementService.GetSkInformation();

        // IsApplicable being true is treated as simulation mode, where HUD toggling is refused.
        if (skInformation.IsApplicable is true)
        {
            await dialogService.DisplayToast("Not applicable for Simulation Mode.");
            return;
        }
        // A product ID that fails to parse, or that parses to a value outside the IAP enum, such
        // as a bare number, becomes IAP.Unknown.
        if (!Enum.TryParse(skInformation.ProductId, out IAP product) ||
            !Enum.IsDefined(typeof(IAP), product))
            product = IAP.Unknown;

        if (!product.IsHudUnlocked())
        {
            await dialogService.DisplayToast("App must be unlocked for HUD feature.");
            return;
        }
        var setIsHudModeEnabled = deviceDisplayService.ToggleMirrorScreenMode();
        // A null result means the toggle failed, so the local flag is resynced from the device's
        // actual mirroring state.
        if (setIsHudModeEnabled is null)
        {
            isHudModeEnabled = deviceDisplayService.GetIsMirroringScreenToHud()!.Value;
            await dialogService.DisplayToast("Cannot toggle HUD Mode.");
            return;
        }

        isHudModeEnabled = setIsHudModeEnabled.Value;
    }

    [RelayCommand]
    private async Task resetMinMax()
    {
        foreach (var dashboard in DashboardLayouts.OfType<SingleDashboardPage>())
            dashboard.ResetAllDashboardMinMaxGaugeIndicators();

        await dialogService.DisplayToast("Min/Max values have been reset.");
    }

    private async Task ToggleDashboardManagementLayout(bool simpleDashboardManagement,
        bool deflatePersonalizedDashboardPageByVin = false, bool refreshDashboardToQuickSelect1 =
            false)
    {
        // Pop and push navigation happens only on the refresh path, and only when the battery is
        // not low, unless a debugger is attached.
        var doPopNavigation = refreshDashboardToQuickSelect1 && (!Helpers.IsBatteryLow() ||
            Debugger.IsAttached);

        // The low-battery dialog is only shown. The management flag below still flips, but
        // navigation does not happen.
        if (refreshDashboardToQuickSelect1 && Helpers.IsBatteryLow() && !Debugger.IsAttached)
        {
            await dialogService.DisplayOKAlert("Low Battery",
                "Cannot remove dashboards below 20% battery." +
                " Charge your device or charge your car's battery.");
        }

        if (deflatePersonalizedDashboardPageByVin)
            foreach (var page in DashboardLayouts.OfType<PersonalizedDashboardPageByVin>())
                page.Deflate();

        var dashboardPageType = navigationService.CurrentPageType;
        if (doPopNavigation)
            await navigationService.PopAsync();

        isDisplayingDashboardManagementPage = simpleDashboardManagement;

        if (doPopNavigation && dashboardPageType is not null)
            await navigationService.PushAsync(dashboardPageType);
    }

    [RelayCommand]
    private async Task loadDefaultDashboards()
    {
        var confirm = await dialogService.DisplayOKCancelAlert("Confirm Input",
            "This will replace your dashboards," +
            " do you want to continue?");
        if (confirm is false)
        {
            await dialogService.DisplayToast("Cancelled Command.");
            return;
        }

        var skInformation = await vehicleManagementService.GetSkInformation();

        if (skInformation.IsApplicable is true)
        {
            await dialogService.DisplayToast("Not applicable for Simulation Mode.");
            return;
        }

        if (!Enum.TryParse(skInformation.ProductId, out IAP product) ||
            !Enum.IsDefined(typeof(IAP), product))
            product = IAP.Unknown;

        if (!product.IsDashboardDesignerUnlocked())
        {
            await dialogService.DisplayToast(
                "New vehicles are not supported," +
                " please reach out to our support team for updates.");
            return;
        }

        try
        {
            // Drawing is halted with an infinite loop delay while default layouts replace the
            // stored ones.
            dashboardDrawingThread.SetLoopDelay(Timeout.Infinite);
            dashboardService.Manager.CreateDefaultDashboardsForVehicle(vehicleManagementService.ActiveVehicle);

            await ToggleDashboardManagementLayout(false, true, true);
            await loadDashboardPagesFromDatabase();
            await dialogService.DisplayToast(
                "Dashboards reloaded & scan tool settings applied.");
        }
        catch (SQLite.SQLiteException ex)
        {
            await errorService.ShowError(ex);
            isLoadingAndSettingDashboards = false;
            await dialogService.DisplayToast(
                "Database still is loading, try again in a minute..");
        }
    }

    public void EditModeChanged(bool isInEditMode)
    {
        // Entering edit mode while a load or settings flow is in progress is ignored, so the
        // readers are not stopped in the middle of that flow.
        if (isLoadingAndSettingDashboards is false && isInEditMode)
        {
            dashboardDrawingThread.SetLoopDelay(Timeout.Infinite);
            // Stopping the PID monitor and toggling the layout are fire-and-forget, so their
            // exceptions are not observed here.
            _ = pidMonitor.StopEverything();
            _ = ToggleDashboardManagementLayout(true);
        }
    }

    public async void OnLongClick(IGaugeView gaugeView)
    {
        var dashboardItem = DashboardLayouts.OfType<SingleDashboardPage>()
            .SelectMany(dashboard => dashboard.DashboardItems).FirstOrDefault(item => item.View == gaugeView);
        if (dashboardItem is null)
            return;

        var result =
            await dialogService.DisplayActionSheet("Edit Dashboard", "Cancel", null, "Edit", "Cut",
                "Clone", "Style", "Size and Location");
        switch (result.WasButtonSelected ? result.SelectedButtonIndex : -1)
        {
            case 0:
            {
                // The gauge edited is copied to the clipboard, from where Paste adds it again.
                await dashboardService.CopyGaugeToClipboard(dashboardItem);

                var serializedDashboardItem =
                    await dashboardService.InflateDashboardGauge(dashboardItem);

                SerializedDashboardItem = serializedDashboardItem;

                isLoadingAndSettingDashboards = true;

                await navigationService.Dashboard.OpenDisplayConfigurationAsync(dashboardItem);
                isLoadingAndSettingDashboards = false;
                reconfigureReadersForDashboardChanges();
                break;
            }
            case 1:
                // Drawing is halted before pages are removed, so the drawing thread does not walk
                // a collection that is changing.
                dashboardDrawingThread.SetLoopDelay(Timeout.Infinite);
                var oldDashboard =
                    (from x in DashboardLayouts.OfType<SingleDashboardPage>()
                        where x.GaugeViews.Any(y => y.Id == gaugeView.Id)
                        select x).FirstOrDefault();

                if (oldDashboard is null)
                    return;

                oldDashboard.RemoveDashboardItem(dashboardItem);
                oldDashboard.Save();

                // Index is stepped back after RemoveAt so that the page shifted into the removed
                // slot is still checked.
                for (var index = 0; index < DashboardLayouts.Count; index++)
                {
                    var page = DashboardLayouts[index];
                    if (page.IsEmpty)
                    {
                        DashboardLayouts.RemoveAt(index);
                        index--;
                    }
                }

                dashboardDrawingThread.SetLoopDelay(0);
                reconfigureReadersForDashboardChanges();
                break;
            case 2:
                var dashboardItem2 = dashboardService.GetDashboardItem(gaugeView.Id);
                // The clone is the gauge as its page's file holds it, added to the same page.
                var clonePage = DashboardLayouts.OfType<SingleDashboardPage>().First(x => x.DashboardItems.Contains(dashboardItem2));
                var clonedView = clonePage.AddSerializedItem(clonePage.SerializeItem(dashboardItem2));
                if (clonedView is null)
                {
                    await dialogService.DisplayToast(
                        "Something went wrong while cloning gauge.");
                    return;
                }

                reconfigureReadersForDashboardChanges();
                break;
            case 3:
                await navigationService.Dashboard.OpenStyleEditorAsync(dashboardItem);
                break;
            case 4:
                await navigationService.Dashboard.OpenGaugeSizeAndLocationEditorAsync(
                    DashboardLayouts.OfType<SingleDashboardPage>().First(x => x.DashboardItems.Contains(dashboardItem)), dashboardItem);
                break;
        }
    }

    /// <summary>
    /// The screen shows the active vehicle's pages, loaded once, and reads their values while
    /// it is shown.
    /// </summary>
    public async Task OnPageAppearingAsync()
    {
        dashboardService.Manager.DashboardReloadRequired += HandleDashboardReloadRequired;
        if (DashboardLayouts.Count is 0)
            await loadDashboardPagesFromDatabase();

        pidMonitor.NewPIDResponseArrived += PIDMonitor_NewPIDResponseArrived;
        await pidMonitor.StartAsync(PollingMode.RealTimeCollection, this);
        dashboardDrawingThread.SetLoopDelay(0);
    }

    public async Task OnPageDisappearingAsync()
    {
        dashboardService.Manager.DashboardReloadRequired -= HandleDashboardReloadRequired;
        dashboardDrawingThread.SetLoopDelay(Timeout.Infinite);
        pidMonitor.NewPIDResponseArrived -= PIDMonitor_NewPIDResponseArrived;
        await pidMonitor.StopAsync(this);
    }

    public Task OnPageLoadedAsync() => Task.CompletedTask;

    public Task OnPageUnloadedAsync() => Task.CompletedTask;
}
