using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using AppResources = WelmeBex.Resources.Strings.AppResources;

namespace WelmeBex.Mvvm.ViewModels.Monitors;

public class OxygenSensorsViewModel : ScanToolViewModel<DiagnosticTestResultRowGroup>, ITestResultsViewModel, IEmptyProgressView
{
    protected override bool DisplayWarningIfEngineRunning { set { } }

    /// <summary>
    /// Null means the user declined the engine-running warning; an unsuccessful result is still
    /// returned.
    /// </summary>
    private async Task<Service05Results> readDataAsync()
    {
        if (await connection.DisplayWarningIfEngineRunningAsync())
        {
            Service05Results results = await vehicle.GetOxygenSensorMonitorTestResultsAsync();

            if (results.DidSucceed)
            {
                displayData(results);
            }

            return results;
        }

        return null;
    }

    private void displayData(Service05Results results)
    {
        // CAN results are a flat list of test IDs shown as one unnamed group; J1850 results are
        // grouped per oxygen sensor. Any other protocol value displays nothing.
        switch (results.Protocol)
        {
            // If the protocol is CAN (test ID-oriented)
            case ResultsProtocol.CAN:
                List<DiagnosticTestResultRow> rows = Array.ConvertAll(results.Data, result => new DiagnosticTestResultRow(result.TID.ToXmlString(), result.HelpText, result.StatusText())).ToList();
                DiagnosticTestResultRowGroup group = new(null, rows);
                SetItems(group);
                break;

            // Otherwise, the protocol is J1850 (Oxygen sensor-oriented)
            case ResultsProtocol.J1850:
                // Each sensor's test ID becomes the group title, with its tests as rows.
                foreach (TIDResultO2 o2sensor in results.OxygenSensors)          // Each test ID in this list is an oxygen sensor's results
                {
                    List<DiagnosticTestResultRow> o2Rows = Array.ConvertAll(o2sensor.Data, o2test => new DiagnosticTestResultRow(o2test.TID.ToXmlString(), o2test.HelpText, o2test.StatusText())).ToList();
                    DiagnosticTestResultRowGroup o2group = new(o2sensor.TID.ToXmlString(), o2Rows);
                    SetItems(o2group);
                }
                break;
        }
    }
}
