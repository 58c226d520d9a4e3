using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.Mvvm.ViewModels.Monitors;

public class OnBoardMonitoringViewModel : ScanToolViewModel<DiagnosticTestResultRowGroup>, ITestResultsViewModel, IEmptyProgressView
{
    private bool noReadinessAvailable;
    private readonly Preferences preferences;

    public OnBoardMonitoringViewModel(ScanTool scanTool, IDialogService dialogService, IErrorService errorService, IMainThreadService mainThreadService, Preferences preferences)
        : base(scanTool, dialogService, errorService, mainThreadService)
    {
        this.preferences = preferences;
    }

    public event Action<OnBoardMonitoringViewModel, bool>? NoReadinessAvailableChanged;

    public bool NoReadinessAvailable
    {
        get => noReadinessAvailable;
        set => SetProperty(ref noReadinessAvailable, value);
    }

    protected override bool DisplayWarningIfEngineRunning { get => false; set { } }

    protected override Task RefreshCore() => readDataAsync();

    /// <summary>
    /// The results as read and shown; the refresh has already checked the engine state.
    /// </summary>
    private async Task<Service06Results> readDataAsync()
    {
        Service06Results results = await Task.Run(scanTool.Service06.ReadTestResults);
        displayData(results);
        NoReadinessAvailableChanged?.Invoke(this, results.Count == 0);
        return results;
    }

    private void displayData(Service06Results results)
    {
        Items = [];

        // One group per monitored component, with one row per test of it.
        foreach (IGrouping<string, TestResult> monitor in results.GroupBy(result => result.Component))
        {
            List<DiagnosticTestResultRow> rows = monitor.Select(
                        result =>
                        {
                            string resultsName = result.TestId;
                            string limits = $"{result.Value} {result.Units} ({result.Min} - {result.Max})";
                            string status = result.Passed ? "Passed" : "Failed";
                            return new DiagnosticTestResultRow(resultsName, limits, status);
                        }).ToList();

            DiagnosticTestResultRowGroup group = new(monitor.Key, rows);

            // Called once per monitor, adding one group per call.
            SetItems(group);
        }
    }
}
