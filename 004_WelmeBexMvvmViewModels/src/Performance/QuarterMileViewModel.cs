/*
 * Runs the quarter-mile timer and shows its progress. Start builds a new QuarterMileTimer,
 * subscribes to its events, passes it to the base class and starts it. Timer events post UI
 * changes to the main thread: elapsed time into StatusText, marking each distance interval as it
 * is reached, and resetting the intervals when a run begins. Status changes come through the base
 * hook, which updates Status and re-evaluates both commands. A finished run is stored in the
 * results file, and DisplayResults lets the user pick a stored run to open in detail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelmeBex.AppCore;
using WelmeBex.AppCore.Extensions;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Units;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Resources;
using System.Threading.Tasks;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Distance;
using WelmeBex.Utilities.Performance;

namespace WelmeBex.Mvvm.ViewModels.Performance;

public partial class QuarterMileViewModel : PerformanceTimerViewModel
{
    private readonly ScanTool scanTool;
    private readonly IPIDMonitor pidMonitor;
    private readonly IDistanceCalculator distanceCalculator;
    private readonly IVehicleManagementService vehicleManagementService;
    private readonly INavigationService navigationService;
    private readonly IDialogService dialogService;
    private readonly IErrorService errorService;
    private readonly IMainThreadService mainThreadService;

    /// <summary>
    /// The interval reached most recently. UpdateIntervalsUI uses it to choose the single interval
    /// marked IsLast.
    /// </summary>
    private DistanceInterval currentDistanceInterval;

    public QuarterMileViewModel(ScanTool scanTool, IPIDMonitor pidMonitor, IDistanceCalculator distanceCalculator,
        IVehicleManagementService vehicleManagementService, INavigationService navigationService,
        IDialogService dialogService, IErrorService errorService,
        IMainThreadService mainThreadService) : base(scanTool.UnitSystemProvider, errorService)
    {
        this.scanTool = scanTool;
        this.pidMonitor = pidMonitor;
        this.distanceCalculator = distanceCalculator;
        this.vehicleManagementService = vehicleManagementService;
        this.navigationService = navigationService;
        this.dialogService = dialogService;
        this.errorService = errorService;
        this.mainThreadService = mainThreadService;

        // Two fixed intervals. Their Distance values must stay distinct, because the threshold
        // handler uses Single to find the one interval whose Distance matches.
        DistanceIntervals =
        [
            new DistanceInterval { Distance = QuarterMileDistance.EighthMile },
            new DistanceInterval { Distance = QuarterMileDistance.QuarterMile }
        ];

        resetAllDistanceIntervals();
    }

    #region Bindable
    public List<DistanceInterval> DistanceIntervals { get; }
    #endregion //Bindable

    /// <summary>
    /// This copy is updated only in OnTimerStatusChanged and feeds Status and both CanExecute
    /// checks. Its initializer runs before the base constructor, so it is already Ready when that
    /// constructor calls the hook.
    /// </summary>
    private PerformanceTimerStatus TimerStatus { get; set; } = PerformanceTimerStatus.Ready;

    /// <summary>
    /// The timer's state: waiting for the vehicle to pull away, recording, complete.
    /// </summary>
    public QuarterMileStatus Status => TimerStatus switch
    {
        PerformanceTimerStatus.Waiting => QuarterMileStatus.WaitingForGPSF,
        PerformanceTimerStatus.MeasuringPerformance => QuarterMileStatus.Measuring,
        PerformanceTimerStatus.PerformanceComplete => QuarterMileStatus.Complete,
        _ => QuarterMileStatus.Ready
    };

    /// <summary>
    /// A new run can start from Ready or after a completed run; Waiting and MeasuringPerformance
    /// disable Start.
    /// </summary>
    private bool CanStartNewRun => TimerStatus is PerformanceTimerStatus.Ready or PerformanceTimerStatus.PerformanceComplete;

    private bool CanDisplayResults => PerformanceTimerStatus.PerformanceComplete == TimerStatus;

    #region Methods
    public override void SetActive()
    {
    }

    /// <summary>
    /// Only the base behaviour runs: a run in progress is aborted and the status returns to Ready.
    /// </summary>
    public override void SetNotActive()
    {
        base.SetNotActive();
    }

    #region RelayCommands
    /// <summary>
    /// Allowed when the status is Ready or a run is complete. Each start creates a new timer and new subscriptions,
    /// and earlier timers are never unsubscribed.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanStartNewRun))]
    private void Start()
    {
        // We may be able to put this on a background task,
        // but there's not enough benefits to make that worthwhile,
        // so leaving it here for now.
        var timer = new QuarterMileTimer(
            TimeSpan.FromMilliseconds(50),
            pidMonitor,
            distanceCalculator,
            vehicleManagementService,
            errorService);

        // All handlers are attached, and SetTimer is called, before timer.Start, so events raised
        // as the run begins are already caught.
        timer.TimerUpdated += QuarterMileTimer_TimerUpdated;
        timer.QuarterMileRunCompleted += QuarterMileTimer_QuarterMileRunCompleted;
        timer.DistanceThresholdReached += QuarterMileTimer_DistanceThresholdReached;

        timer.RunStarted += QuarterMileTimer_RunStarted;

        SetTimer(timer);

        timer.Start();
    }
    #endregion //RelayCommands

    /// <summary>
    /// The new status is stored first, so Status and both CanExecute checks read the new value when
    /// the notifications go out.
    /// </summary>
    protected override void OnTimerStatusChanged(PerformanceTimerStatus newStatus)
    {
        TimerStatus = newStatus;
        OnPropertyChanged(nameof(Status));
        StartCommand.NotifyCanExecuteChanged();
        DisplayResultsCommand.NotifyCanExecuteChanged();
    }

    /// <summary>
    /// Marks the interval reached last.
    /// </summary>
    [RelayCommand]
    private void UpdateIntervalsUI()
    {
        foreach (DistanceInterval distanceInterval in DistanceIntervals)
        {
            // Exactly one interval, the current one, gets IsLast. When no interval has been
            // reached yet, none does.
            distanceInterval.IsLast = distanceInterval == currentDistanceInterval;
        }
    }

    private void resetAllDistanceIntervals()
    {
        foreach (DistanceInterval distanceInterval in DistanceIntervals)
        {
            distanceInterval.Reset();
        }
    }
    #endregion //Methods

    #region RelayCommands
    [RelayCommand(CanExecute = nameof(CanDisplayResults))]
    private async Task DisplayResults()
    {
        // Reads every run stored in the results file, so earlier runs are offered alongside the
        // latest one.
        var resultsList = QuarterMileResults.GetFromJsonFile();
        var resultsListItems = resultsList.Select(r => new ValueSingleOptionItem<QuarterMileResults>(r));

        SingleOptionItem selectedOption = await dialogService
            .DisplaySingleOptionSelector(PerformanceStrings.QuarterMileRun_FullAndShort, resultsListItems);

        // The view navigates only when the chosen option holds a non-null result; a cancelled
        // choice or an empty choice does nothing.
        if (selectedOption is ValueSingleOptionItem<QuarterMileResults> { Value: QuarterMileResults result })
        {
            await navigationService.Performance.OpenQuarterMileDetailsAsync(result);
        }
    }
    #endregion //RelayCommands

    #region Event Handling

    /// <summary>
    /// Marshalled to the main thread because StatusText raises a property change that the view is
    /// bound to.
    /// </summary>
    private void QuarterMileTimer_TimerUpdated(object sender, ElapsedTimeEventArgs e) =>
        mainThreadService.BeginInvokeOnMainThread(() =>
            StatusText = string.Format(PerformanceTimeFormatString, e.ElapsedTime.TotalSeconds));

    /// <summary>
    /// The result is kept with the earlier runs.
    /// </summary>
    private void QuarterMileTimer_QuarterMileRunCompleted(object sender, QuarterMileRunCompletedEventArgs e)
    {
        // Unlike the other handlers, this one is not posted to the main thread; the file update
        // runs on whichever thread raises the event.
        QuarterMileResults result = e.Results;
        result.UpdateResultsFile();
    }

    /// <summary>
    /// Every new run clears the intervals left over from the previous run on the main thread.
    /// </summary>
    private void QuarterMileTimer_RunStarted(object sender, EventArgs e) =>
        mainThreadService.BeginInvokeOnMainThread(resetAllDistanceIntervals);

    private void QuarterMileTimer_DistanceThresholdReached(object sender, ThresholdReachedEventArgs e) =>
        mainThreadService.BeginInvokeOnMainThread(() =>
        {
            // Single throws if e.Distance matches no interval, or more than one.
            DistanceInterval currentInterval =
                DistanceIntervals.Single(di => (double)di.Distance == e.Distance);
            currentInterval.IsCompleted = true;
            currentInterval.Time = e.Time;
            // Only the field is updated here; IsLast changes when UpdateIntervalsUI next runs.
            currentDistanceInterval = currentInterval;
        });
    #endregion //Event Handling
}
