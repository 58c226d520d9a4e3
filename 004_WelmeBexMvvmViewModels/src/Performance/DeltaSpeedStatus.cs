namespace WelmeBex.Mvvm.ViewModels.Performance;

/// <summary>
/// The state of the delta-speed timer as its view shows it.
/// </summary>
public enum DeltaSpeedStatus
{
    Unknown,
    Ready,
    WaitingGPSF,
    GettingSpeed,
    TooFast,
    Cancel,
    TooSlow,
    Measuring,
    Complete
}
