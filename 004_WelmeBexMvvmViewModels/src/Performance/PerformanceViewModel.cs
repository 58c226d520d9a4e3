using WelmeBex.AppCore;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.Utilities.Distance;
using WelmeBex.Core;
using WelmeBex.Core.ProgramInformation;
using WelmeBex.Dashboards;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Resources;
using WelmeBex.Utilities.Settings;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Performance;
using Colors = WelmeBex.Core.Colors;

namespace WelmeBex.Mvvm.ViewModels.Performance;

/// <summary>
/// Page view model that owns the dashboard, the drawing thread and the two timer view models. It
/// subscribes to PID updates only while the page is visible.
/// </summary>
public class PerformanceViewModel : ObservableViewModel, IReadPIDs, ILifecycleResponder
{
    private readonly ScanTool scanTool;
    private readonly Preferences preferences;
    private readonly IPIDMonitor pidMonitor;
    private readonly IDistanceCalculator distanceCalculator;
    private readonly IVehicleManagementService vehicleManagementService;
    private readonly INavigationService navigationService;
    private readonly IDialogService dialogService;
    private readonly IDeviceDisplayService deviceDisplayService;
    private readonly IDashboardService dashboardService;
    private readonly IErrorService errorService;
    private readonly IMainThreadService mainThreadService;

    private bool firstTimeAppearing = true;

    private PerformanceDashboard performanceDashboard;

    private DashboardDrawingThread dashboardDrawingThread;

    private DeltaSpeedViewModel deltaSpeedViewModel;
    private QuarterMileViewModel quarterMileViewModel;


    public PerformanceViewModel(ScanTool scanTool, Preferences preferences, IPIDMonitor pidMonitor,
        IDistanceCalculator distanceCalculator, IVehicleManagementService vehicleManagementService,
        INavigationService navigationService, IDialogService dialogService, IDeviceDisplayService deviceDisplayService,
        IDashboardService dashboardService, IErrorService errorService, IMainThreadService mainThreadService)
    {
        this.scanTool = scanTool;
        this.preferences = preferences;
        this.pidMonitor = pidMonitor;
        this.distanceCalculator = distanceCalculator;
        this.vehicleManagementService = vehicleManagementService;
        this.navigationService = navigationService;
        this.dialogService = dialogService;
        this.deviceDisplayService = deviceDisplayService;
        this.dashboardService = dashboardService;
        this.errorService = errorService;
        this.mainThreadService = mainThreadService;

        // Must run before any DashboardLayout access. If creation throws, the error dialog is
        // shown and performanceDashboard or dashboardDrawingThread can be left null.
        createDashboard();

        deltaSpeedViewModel = new DeltaSpeedViewModel(
            scanTool,
            preferences,
            pidMonitor,
            vehicleManagementService,
            dialogService,
            errorService,
            mainThreadService);

        // Speed range edits change the title shown by DeltaSpeedViewName, so the change is
        // forwarded as a property change.
        deltaSpeedViewModel.SpeedThresholdsChanged += DeltaSpeedViewModel_SpeedThresholdsChanged;

        quarterMileViewModel = new QuarterMileViewModel(
            scanTool,
            pidMonitor,
            distanceCalculator,
            vehicleManagementService,
            navigationService,
            dialogService,
            errorService,
            mainThreadService);
    }

    public MyFactoryLayout DashboardLayout => (MyFactoryLayout)performanceDashboard.Layout;

    public DeltaSpeedViewModel DeltaSpeed => deltaSpeedViewModel;

    public QuarterMileViewModel QuarterMile => quarterMileViewModel;

    internal string SpeedUnits => DeltaSpeed.SpeedUnits;

    internal int DeltaSpeedStartSpeed => DeltaSpeed.StartSpeedInUnitSystem;
    internal int DeltaSpeedFinishSpeed => DeltaSpeed.FinishSpeedInUnitSystem;
    public string DeltaSpeedViewName => DeltaSpeed.SpeedRangeString;

    public static string QuarterMileViewName => PerformanceStrings.QuarterMileRun_FullAndShort;


    private void createDashboard()
    {
        try
        {
            performanceDashboard = new PerformanceDashboard(dashboardService);
            performanceDashboard.CreateDashboard();

            var drawingConfiguration = new DashboardDrawingInBackgroundConfiguration(
                DashboardLayout);

            dashboardDrawingThread = new DashboardDrawingThread(drawingConfiguration);
        }
        catch (Exception)
        {
            dialogService.DisplayOKAlert(ErrorStrings.DashboardCreationProblem_Title,
                ErrorStrings.DashboardCreationProblem_Text);
        }
    }

    private void PidMonitor_NewPIDResponseArrived(object sender, PIDResponseEventArgs e)
    {
        // Nothing to route while the service holds no gauges.
        if (dashboardService.Count() == 0)
        {
            return;
        }

        // Only values go to the dials: the monitor also hands on the texts of other readers' PIDs.
        if (e.PIDResponse is PIDResponse pidResponse)
            performanceDashboard.SetPIDResponse(pidResponse);
    }

    private void DeltaSpeedViewModel_SpeedThresholdsChanged(object sender, EventArgs e)
    {
        OnPropertyChanged(nameof(DeltaSpeedViewName));
    }

    #region IReadPIDs
    /// <summary>
    /// Only RPM and speed are requested. The power and torque dials are expected to work from these
    /// values.
    /// </summary>
    public PID[] RequiredPIDs => [PID.SAE.EngineRPM, PID.SAE.VehicleSpeed];

    public event EventHandler RequiredPIDsChanged;

    protected void OnRequiredPIDsChanged(EventArgs e)
    {
        RequiredPIDsChanged?.Invoke(this, e);
    }
    #endregion

    #region ILifecycleResponder
    public async Task OnPageAppearingAsync()
    {
        // NOTE: OnDisappeared is guaranteed to occur before OnAppearing,
        // as the MAUI Shell will move from page to page in a sequential manner.
        // If Page A appears, then we get the OnDisappearing event. Then we navigate
        // to Page B, which will get the OnDisappeared event. Unless something really
        // weird happens, then the OnDisappearing and OnDisappeared, and the OnAppearing
        // and OnAppeared events will always occur in conjunction with each other,
        // and never in mixed order.
        // This is straight from the MS documentation:
        // https://docs.microsoft.com/en-us/dotnet/api/xamarin.forms.page.onappearing?view=xamarin-forms#xamarin-forms-page-onappearing

        Colors graphColors = ColorScheme.Graph;
        // Colors are re-applied every time the page appears, so a color scheme change made while
        // the page was hidden takes effect.
        DashboardLayout.FontColor = graphColors.FontColor;
        DashboardLayout.FontPath = graphColors.FontPath;
        DashboardLayout.UpdateColorHandler();

        // The drawing thread is started only once. Later appearances restart the drawing that
        // OnDisappearingAsync paused.
        if (firstTimeAppearing)
        {
            firstTimeAppearing = false;

            // When not connected, the required PIDs are announced again so they match the current
            // vehicle.
            if (!scanTool.IsConnected)
            {
                OnRequiredPIDsChanged(EventArgs.Empty);
            }

            await dashboardDrawingThread.StartAsync();
        }
        else
        {
            if (!scanTool.IsConnected)
            {
                // We need to check if we're connected, as it's possible for us
                // to switch vehicles (and thus PIDs) while this page was hidden.
                OnRequiredPIDsChanged(EventArgs.Empty);
            }

            await dashboardDrawingThread.RestartDrawingAsync();
        }

        // We want this to happen regardless of first time appearing.
        pidMonitor.NewPIDResponseArrived += PidMonitor_NewPIDResponseArrived;
        StaticData.SpeedMeasurementSystemChanged += DeltaSpeed.StaticData_SpeedMeasurementSystemChanged;
        // The dials' PIDs are read while the page is shown, and the timers are ready.
        await pidMonitor.StartAsync(PollingMode.RealTimeCollection, this);
        DeltaSpeed.SetActive();
        QuarterMile.SetActive();
    }

    public async Task OnPageDisappearingAsync()
    {
        StaticData.SpeedMeasurementSystemChanged -= DeltaSpeed.StaticData_SpeedMeasurementSystemChanged;
        pidMonitor.NewPIDResponseArrived -= PidMonitor_NewPIDResponseArrived;

        // Unsubscribes before pausing so no PID response reaches the dashboard once drawing has
        // stopped.
        await dashboardDrawingThread.PauseDrawingAsync();
        // A run left is ended first, so the polling stops once no other reader needs PIDs.
        DeltaSpeed.SetNotActive();
        QuarterMile.SetNotActive();
        await pidMonitor.StopAsync(this);
    }

    public Task OnPageLoadedAsync() => Task.CompletedTask;

    public Task OnPageUnloadedAsync() => Task.CompletedTask;
    #endregion
}
