using WelmeBex.AppCore.Services;
using WelmeBex.OBD2;
using WelmeBex.Resources.General;

namespace WelmeBex.AppCore.Connection;

/// <summary>
/// Connects the adapter for a job that needs it. The app connects from its connection screen, so
/// here the user is told to connect first.
/// </summary>
public class ConnectionHandler(IVehicleManagementService vehicleManagementService, ScanTool scanTool, ISensorManagerService sensorManagerService, IDialogService dialogService)
{
    public async Task<bool> ConnectToAdapterAsync()
    {
        if (scanTool.IsConnected)
        {
            return true;
        }

        await dialogService.DisplayOKAlert(Strings.NotConnectedText, Strings.NotConnectedMessage);
        return false;
    }
}
