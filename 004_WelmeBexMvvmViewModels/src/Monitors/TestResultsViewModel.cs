using WelmeBex.Core.Extensions;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using AppResources = WelmeBex.Resources.Strings.AppResources;

namespace WelmeBex.Mvvm.ViewModels.Monitors;

public class TestResultsViewModel : ItemsViewModel<DiagnosticTestResultRowGroup>, ITestResultsViewModel, IEmptyProgressView
{
    public bool IsInProgress => Dashboards.ActiveReadInProgress;

    /// <summary>
    /// Shows elapsed time since DTCs were cleared in brackets, formatted by ToTimerString.
    /// </summary>
    public string ProgressText => string.Format(AppResources.HeaderTestResultsSinceDTCsCleared, $"[{Dashboards.DTCClearTimer.Timer.Elapsed.ToTimerString()}]");
}
