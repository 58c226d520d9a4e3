/*
 * Base for the performance timers. It keeps one DeltaSpeedTimer, listens for its status events and
 * turns each status into a StatusText, then calls the virtual OnTimerStatusChanged hook. A derived
 * class hands over its timer through SetTimer. Until that happens, every status check reads as
 * Ready. IsStatusTextAvailable is not set directly; it is recomputed from StatusText through this
 * object's own PropertyChanged event.
 */
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.OBD2.Units;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Resources;
using System.Diagnostics.CodeAnalysis;
using WelmeBex.Utilities.Performance;

namespace WelmeBex.Mvvm.ViewModels.Performance;

public abstract partial class PerformanceTimerViewModel : ObservableViewModel
{
    private readonly IUnitSystemProvider unitSystemProvider;
    private readonly IErrorService errorService;

    // ReSharper disable once NotAccessedField.Local
    private DeltaSpeedTimer timer;

    /// <summary>
    /// Format for elapsed seconds: two decimals followed by the unit, so 12.3456 gives "12.35 sec".
    /// </summary>
    protected const string PerformanceTimeFormatString = "{0:F2} sec";
    internal const string PerformanceTimePlaceholderText = "-.-- sec";

    private string statusText;

    internal PerformanceTimerViewModel(IUnitSystemProvider unitSystemProvider,
        IErrorService errorService)
    {
        this.unitSystemProvider = unitSystemProvider;
        this.errorService = errorService;

        // The handler is attached before StatusText is first assigned below, so the initial text
        // already sets IsStatusTextAvailable.
        PropertyChanged += (sender, args) =>
        {
            switch (args.PropertyName)
            {
                case nameof(StatusText):
                    // An empty string makes this false; any non-empty text makes it true.
                    IsStatusTextAvailable = StatusText.Length > 0;
                    break;
                default:
                    break;
            }
        };
        StatusText = StatusStrings.TimerStatus_Ready;
        // SetStatus calls the virtual hook, so a derived class's OnTimerStatusChanged runs here,
        // before that class's own constructor body. Overrides must not rely on fields that the
        // derived constructor sets.
        SetStatus(PerformanceTimerStatus.Ready);
    }

    /// <summary>
    /// The imperial unit string is used only when a unit system exists and reports English speed
    /// units. A null unit system gives the metric string.
    /// </summary>
    internal string SpeedUnits => unitSystemProvider.UnitSystem?.IsEnglish(UnitGroups.Speed) == true ? StringConstants.SpeedUnitStringImperial : StringConstants.SpeedUnitStringMetric;

    #region StatusText
    public string StatusText
    {
        get => statusText;
        set
        {
            statusText = value;
            OnPropertyChanged(nameof(StatusText));
        }
    }

    public bool IsStatusTextAvailable { get; private set; }
    #endregion //StatusText

    protected DeltaSpeedTimer PerformanceTimer => timer;

    /// <summary>
    /// Reads Ready when no timer has been set yet.
    /// </summary>
    private PerformanceTimerStatus TimerStatus => timer?.Status ?? PerformanceTimerStatus.Ready;

    #region Methods
    public virtual void SetActive() { }

    /// <summary>
    /// The timer is stored before subscribing, so SetNotActive and PerformanceTimer can see it from
    /// then on.
    /// </summary>
    protected void SetTimer(DeltaSpeedTimer deltaSpeedTimer)
    {
        timer = deltaSpeedTimer;
        deltaSpeedTimer.PerformanceTimerStatusUpdated += Timer_PerformanceTimerStatusUpdated;
    }

    /// <summary>
    /// A run that is in progress is ended, so its timer reads no more, and put back to Ready. Waiting
    /// and Complete states are left as they are.
    /// </summary>
    public virtual void SetNotActive()
    {
        if (TimerStatus is PerformanceTimerStatus.MeasuringPerformance)
        {
            timer.Abort();
            SetStatus(PerformanceTimerStatus.Ready);
        }
    }

    protected virtual void OnTimerStatusChanged(PerformanceTimerStatus newStatus) { }

    /// <summary>
    /// Each known status sets its text and then calls the hook; any other value changes nothing and
    /// does not call the hook.
    /// </summary>
    private void SetStatus(PerformanceTimerStatus status)
    {
        switch (status)
        {
            case PerformanceTimerStatus.Ready:
                StatusText = StatusStrings.TimerStatus_Ready;
                OnTimerStatusChanged(status); // Let derived classes handle their command updates
                break;
            case PerformanceTimerStatus.Waiting:
                StatusText = StatusStrings.TimerStatus_Waiting;
                OnTimerStatusChanged(status); // Let derived classes handle their command updates
                break;
            case PerformanceTimerStatus.MeasuringPerformance:
                StatusText = StatusStrings.TimerStatus_Recording;
                OnTimerStatusChanged(status); // Let derived classes handle their command updates
                break;
            case PerformanceTimerStatus.PerformanceComplete:
                StatusText = StatusStrings.TimerStatus_Complete;
                OnTimerStatusChanged(status); // Let derived classes handle their command updates
                break;
            default:
                break;
        }
    }
    #endregion //Methods

    #region Events
    private void Timer_PerformanceTimerStatusUpdated(object sender, PerformanceTimerStatusEventArgs e) =>
        SetStatus(e.PerformanceTimeStatus);
    #endregion //Events
}
