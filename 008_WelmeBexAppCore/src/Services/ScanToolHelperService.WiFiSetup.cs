using System.Net.Sockets;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Drivers.WiFi;
using WelmeBex.Resources;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// The outcome of the setup assistant's test: whether the vehicle answered, and what to tell.
/// </summary>
public record ScanToolTestResult(bool IsConnected, string Message, Exception Exception);

/// <summary>
/// The steps of the setup assistant's guided Wi-Fi setup: the device linked to a network, the
/// adapter's port opened, then the connection tested.
/// </summary>
public partial class ScanToolHelperService {
    /// <summary>
    /// A Wi-Fi adapter is linked once the device is on a local network (not only cellular data),
    /// the network the adapter's own is joined as.
    /// </summary>
    public async Task<bool> LinkInterface (InterfaceCommunicationType interfaceCommunicationType) =>
        interfaceCommunicationType == InterfaceCommunicationType.Wifi
        && await networkConnectivityService.GetConnectivityStateAsync () == NetworkConnectivityState.Connected;

    /// <summary>
    /// The adapter's port is open when its host takes a connection on it (closed again at once: a
    /// Wi-Fi adapter serves one connection, the test's).
    /// </summary>
    public bool Open (InterfaceCommunicationType interfaceCommunicationType) {
        if (interfaceCommunicationType != InterfaceCommunicationType.Wifi || preferences.ConnectionSettings is not WifiSettings wifi)
            return false;
        try {
            using var client = new TcpClient ();
            return client.ConnectAsync (wifi.Host, wifi.Port).Wait (TimeSpan.FromSeconds (5)) && client.Connected;
        } catch (Exception ex) when (ex is SocketException or AggregateException or ArgumentException) {
            return false;
        }
    }

    /// <summary>
    /// Tests the connection to the chosen adapter and then the vehicle. An adapter that answers
    /// without the vehicle is a partial success; a link refused for lack of permission is the
    /// network's name (SSID) refused, and a network that can't reach the adapter has no adapter SSID.
    /// </summary>
    public async Task<ScanToolTestResult> BeginTestAsync () {
        ConnectionTestResults results;
        try {
            results = await ScanTool.Connection.TestConnectionAsync (preferences.InterfaceCommunicationType, preferences.ConnectionSettings, _ => Task.CompletedTask, _ => Task.CompletedTask);
        } catch (Exception ex) {
            return new (false, ex.Message, ex);
        }

        Exception error = results.InterfaceResult.Error ?? results.VehicleResult.Error;
        var socketError = (error as SocketException ?? error?.InnerException as SocketException)?.SocketErrorCode;
        return results.VehicleResult.DidConnect ? new (true, SetupAssistantMessages.ConnectionSuccessButtonText, null)
            : results.InterfaceResult.DidConnect ? new (false, SetupAssistantMessages.ConnectionVehicleScanSemiSuccessMessage, error)
            : error is UnauthorizedAccessException || socketError == SocketError.AccessDenied ? new (false, SetupAssistantMessages.ConnectionConnectedSSIDDenied, error)
            : socketError is SocketError.HostUnreachable or SocketError.NetworkUnreachable ? new (false, SetupAssistantMessages.ConnectionConnectedNoSSID, error)
            : new (false, error?.Message ?? SetupAssistantMessages.ConnectionNoLink, error);
    }
}
