/*
 * Reads oxygen sensor test results off the UI thread and shows one group per sensor, with one row
 * per test. Each refresh replaces the groups and then tells listeners whether any sensor reported
 * results.
 */
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.Utilities;

namespace WelmeBex.Mvvm.ViewModels.Monitors;

public class OxygenSensorsViewModel : ScanToolViewModel<DiagnosticTestResultRowGroup>, ITestResultsViewModel, IEmptyProgressView
{
    private bool noOxygenSensorsMonitored;
    public OxygenSensorsViewModel(ScanTool scanTool, IDialogService dialogService, IErrorService errorService, IMainThreadService mainThreadService)
        : base(scanTool, dialogService, errorService, mainThreadService)
    {
    }

    public event Action<OxygenSensorsViewModel, bool>? NoOxygenSensorsMonitoredChanged;

    public bool NoOxygenSensorsMonitored
    {
        get => noOxygenSensorsMonitored;
        set => SetProperty(ref noOxygenSensorsMonitored, value);
    }

    /// <summary>
    /// Pinned to false; assignments are discarded.
    /// </summary>
    protected override bool DisplayWarningIfEngineRunning { get => false; set { } }

    protected override Task RefreshCore() => readDataAsync();

    /// <summary>
    /// The results as read and shown; the refresh has already checked the engine state.
    /// </summary>
    private async Task<Service05Results> readDataAsync()
    {
        Service05Results results = await Task.Run(scanTool.Service05.ReadTestResults);
        displayData(results);
        // Fired after the groups are set, with true when the read returned no sensor results.
        NoOxygenSensorsMonitoredChanged?.Invoke(this, results.TestResults.Count == 0);
        return results;
    }

    private void displayData(Service05Results results)
    {
        // Emptied first, so groups from an earlier read are gone before the new ones are added.
        Items = [];

        // Grouped per oxygen sensor: each sensor's tests are its rows.
        foreach (OxygenSensorTestResult o2sensor in results.TestResults)
        {
            // Details show value, units and limits: value 0.45, units V and limits 0.1 and 0.9
            // give "0.45 V (0.1 - 0.9)". The status comes from PassedValue.
            List<DiagnosticTestResultRow> o2Rows = o2sensor.TIDs.ConvertAll(o2test => new DiagnosticTestResultRow(o2test.TID, $"{o2test.Value} {o2test.Units} ({o2test.Minimum} - {o2test.Maximum})", o2test.PassedValue ? "Passed" : "Failed"));
            DiagnosticTestResultRowGroup o2group = new(o2sensor.OxygenSensor.Description, o2Rows);
            SetItems(o2group);
        }
    }
}
