using WelmeBex.AppCore.Services;
using WelmeBex.Core.Extensions;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;
using AppResources = WelmeBex.Resources.AppResources;

namespace WelmeBex.Mvvm.ViewModels.Monitors;

public class OnBoardMonitoringViewModel : ScanToolViewModel<DiagnosticTestResultRowGroup>, ITestResultsViewModel, IEmptyProgressView
{
    private bool noReadinessAvailable;
    private string text = string.Empty;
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

    /// <summary>
    /// The text written above the results: the monitor IDs the vehicle tracks.
    /// </summary>
    public string Text
    {
        get => text;
        private set => SetProperty(ref text, value);
    }

    protected override bool DisplayWarningIfEngineRunning { get => false; set { } }

    /// <summary>
    /// Each refresh reads the results again; one that is not read (the warning declined) or
    /// failed counts as no results.
    /// </summary>
    protected override async Task RefreshCore()
    {
        Text = string.Empty;
        Items = [];
        Service06Results? results = await readDataAsync();
        NoReadinessAvailableChanged?.Invoke(this, results?.DidSucceed != true || results.Count == 0);
    }

    /// <summary>
    /// While the engine runs, the monitors may still be completing their tests: the user is told
    /// and asked whether to read the results all the same. True when the read is to go on.
    /// </summary>
    private async Task<bool> DisplayWarningIfEngineRunningAsync()
    {
        bool isEngineRunning = await Task.Run(() => scanTool.Status.IsEngineRunning);
        return !isEngineRunning || await dialogService.DisplayYesNoAlert(AppResources.EngineRunningTitle, AppResources.EngineRunningReadTestResultsMessage);
    }

    private void Write(string value) => Text += value;

    private void WriteLine(string value) => Write(value + Environment.NewLine);

    /// <summary>
    /// Returns null when the engine-running warning is not accepted, so callers must tell "not
    /// read" apart from a failed read.
    /// </summary>
    private async Task<Service06Results> readDataAsync()
    {
        if (await DisplayWarningIfEngineRunningAsync())
        {
            Service06Results results = await Task.Run(scanTool.Service06.ReadTestResults);

            // Failed results are still returned so the caller can report the failure, but nothing
            // is displayed.
            if (results.DidSucceed)
            {
                displayData(results);
            }

            return results;
        }

        return null;
    }

    private void displayData(Service06Results results)
    {
        Write($"\n{AppResources.MonitorIDsOBDMID} ");

        // The header line lists every monitor ID as "$xx" hex values joined as CSV, even IDs that
        // have no tests.
        if (results.Data.Count != 0)       // If there are OBD monitor IDs we're tracking
        {
            string ids = results.Data.Keys.Select(x => $"${x.ToHexString()}").ToCSV();
            WriteLine(ids);
        }
        else
        {
            WriteLine(AppResources.MonitorIDsNotTracked);
        }

        foreach (KeyValuePair<byte, List<TestResult>> monitor in results.Data)
        {
            // Monitor IDs with no tests get no group, so the header can list more IDs than groups
            // shown.
            if (monitor.Value.Count != 0)       // If there's at least one test for the monitor ID
            {
                List<DiagnosticTestResultRow> rows = monitor.Value.Select(
                            result =>
                            {
                                string resultsName = result.TID.ToXmlString();
                                string limits = result.HelpText(preferences.IsMetric);
                                string status = result.StatusText();
                                // Every row gets a transparent background.
                                int background = Colors.Transparent.ToInt();
                                return new DiagnosticTestResultRow(resultsName, limits, status, background);
                            }).ToList();

                string description = monitor.Key.ToHexString();
                DiagnosticTestResultRowGroup group = new(description, rows);

                // Called once per monitor ID, adding one group per call.
                SetItems(group);
            }
        }
    }
}
