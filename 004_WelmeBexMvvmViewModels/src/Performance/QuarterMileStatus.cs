namespace WelmeBex.Mvvm.ViewModels.Performance;

/// <summary>
/// The state of the quarter-mile timer as its view shows it.
/// </summary>
public enum QuarterMileStatus
{
    Ready,
    WaitingForGPSF,
    TooFast,
    TooSlow,
    Cancel,
    Measuring,
    Complete
}
