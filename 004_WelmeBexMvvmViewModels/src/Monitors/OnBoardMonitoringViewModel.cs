using WelmeBex.Core.Extensions;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.Utilities.Settings;
using AppResources = WelmeBex.Resources.Strings.AppResources;

namespace WelmeBex.Mvvm.ViewModels.Monitors;

public class OnBoardMonitoringViewModel : ScanToolViewModel<DiagnosticTestResultRowGroup>, ITestResultsViewModel, IEmptyProgressView
{
    private readonly Preferences preferences;

    protected override bool DisplayWarningIfEngineRunning { set { } }

    /// <summary>
    /// Returns null when the engine-running warning is not accepted, so callers must tell "not
    /// read" apart from a failed read.
    /// </summary>
    private async Task<Service06Results> readDataAsync()
    {
        if (await connection.DisplayWarningIfEngineRunningAsync())
        {
            Service06Results results = await vehicle.GetOnboardMonitoringTestResultsAsync();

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
