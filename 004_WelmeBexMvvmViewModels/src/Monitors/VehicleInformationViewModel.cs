using WelmeBex.OBD2;
using WelmeBex.Utilities.Settings;
using AppResources = WelmeBex.Resources.Strings.AppResources;

namespace WelmeBex.Mvvm.ViewModels.Monitors;

public class VehicleInformationViewModel : NameDetailsImageGroupScanToolViewModel
{
    private readonly Preferences preferences;

    protected override bool DisplayWarningIfEngineRunning { set { } }

    /// <summary>
    /// Same contract as the other readers: null when the engine warning is declined, otherwise the
    /// results whether or not they succeeded.
    /// </summary>
    private async Task<Service09Results> obtainInformationAsync()
    {
        if (await connection.DisplayWarningIfEngineRunningAsync())
        {
            Service09Results results = await vehicle.GetVehicleInformationAsync();

            if (results.DidSucceed)
            {
                displayVehicleInformation(results);
            }

            return results;
        }

        return null;
    }

    /// <summary>
    /// Receives only successful results.
    /// </summary>
    private void displayVehicleInformation(Service09Results results)
    {
    }
}
