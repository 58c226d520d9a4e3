using System.Net;
using System.Net.NetworkInformation;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// The device's network state, from its network interfaces.
/// </summary>
public class NetworkConnectivityService : INetworkConnectivityService
{
    public NetworkConnectivityService()
    {
        NetworkChange.NetworkAvailabilityChanged += (sender, e) => ConnectivityChanged?.Invoke(this, EventArgs.Empty);
        NetworkChange.NetworkAddressChanged += (sender, e) => ConnectivityChanged?.Invoke(this, EventArgs.Empty);
    }

    public bool HasInternetAccess => NetworkInterface.GetIsNetworkAvailable();

    /// <summary>
    /// From the network interfaces that are up: none but loopback is no connection, and only
    /// mobile broadband (WWAN) ones is cellular data.
    /// </summary>
    public Task<NetworkConnectivityState> GetConnectivityStateAsync()
    {
        var up = NetworkInterface.GetAllNetworkInterfaces()
            .Where(networkInterface => networkInterface.OperationalStatus == OperationalStatus.Up && networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            .ToList();
        return Task.FromResult(up.Count == 0 ? NetworkConnectivityState.Disconnected
            : up.All(networkInterface => networkInterface.NetworkInterfaceType is NetworkInterfaceType.Wwanpp or NetworkInterfaceType.Wwanpp2) ? NetworkConnectivityState.Cellular
            : NetworkConnectivityState.Connected);
    }

    /// <summary>
    /// True when the device answers a ping within the timeout.
    /// </summary>
    public async Task<bool> IsDeviceReachableAsync(IPAddress ipAddress, int timeoutMsec = 2000)
    {
        try
        {
            using var ping = new Ping();
            PingReply reply = await ping.SendPingAsync(ipAddress, timeoutMsec);
            return reply.Status == IPStatus.Success;
        }
        catch (PingException)
        {
            return false;
        }
    }

    public event EventHandler? ConnectivityChanged;
}
