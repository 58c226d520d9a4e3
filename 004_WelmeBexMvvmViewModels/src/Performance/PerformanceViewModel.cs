using WelmeBex.AppCore;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.Utilities.Distance;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters;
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

namespace WelmeBex.Mvvm.ViewModels.Performance;

/// <summary>
/// Page view model that owns the two timer view models; they are active while the page is
/// visible.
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
    private readonly IErrorService errorService;
    private readonly IMainThreadService mainThreadService;

    private DeltaSpeedViewModel deltaSpeedViewModel;
    private QuarterMileViewModel quarterMileViewModel;


    public PerformanceViewModel(ScanTool scanTool, Preferences preferences, IPIDMonitor pidMonitor,
        IDistanceCalculator distanceCalculator, IVehicleManagementService vehicleManagementService,
        INavigationService navigationService, IDialogService dialogService, IDeviceDisplayService deviceDisplayService,
        IErrorService errorService, IMainThreadService mainThreadService)
    {
        this.scanTool = scanTool;
        this.preferences = preferences;
        this.pidMonitor = pidMonitor;
        this.distanceCalculator = distanceCalculator;
        this.vehicleManagementService = vehicleManagementService;
        this.navigationService = navigationService;
        this.dialogService = dialogService;
        this.deviceDisplayService = deviceDisplayService;
        this.errorService = errorService;
        this.mainThreadService = mainThreadService;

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


    public DeltaSpeedViewModel DeltaSpeed => deltaSpeedViewModel;

    public QuarterMileViewModel QuarterMile => quarterMileViewModel;

    internal string SpeedUnits => DeltaSpeed.SpeedUnits;

    public string DeltaSpeedViewName => DeltaSpeed.SpeedRangeString;

    public static string QuarterMileViewName => PerformanceStrings.QuarterMileRun_FullAndShort;


    private void DeltaSpeedViewModel_SpeedThresholdsChanged(object sender, EventArgs e)
    {
        OnPropertyChanged(nameof(DeltaSpeedViewName));
    }

    #region IReadPIDs
    /// <summary>
    /// Only RPM and speed are requested.
    /// </summary>
    public PID[] RequiredPIDs => [PID.SAE.EngineRPM, PID.SAE.VehicleSpeed];

    public event EventHandler RequiredPIDsChanged;

    protected void OnRequiredPIDsChanged(EventArgs e)
    {
        RequiredPIDsChanged?.Invoke(this, e);
    }
    #endregion

    #region ILifecycleResponder
    public Task OnPageAppearingAsync()
    {
        if (!scanTool.IsConnected)
        {
            // We need to check if we're connected, as it's possible for us
            // to switch vehicles (and thus PIDs) while this page was hidden.
            OnRequiredPIDsChanged(EventArgs.Empty);
        }

        DeltaSpeed.SetActive();
        QuarterMile.SetActive();
        return Task.CompletedTask;
    }

    public Task OnPageDisappearingAsync()
    {
        DeltaSpeed.SetNotActive();
        QuarterMile.SetNotActive();
        return Task.CompletedTask;
    }

    public Task OnPageLoadedAsync() => Task.CompletedTask;

    public Task OnPageUnloadedAsync() => Task.CompletedTask;
    #endregion
}
