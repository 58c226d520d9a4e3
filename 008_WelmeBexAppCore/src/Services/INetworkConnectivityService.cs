using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using WelmeBex.Utilities;

#nullable enable

namespace WelmeBex.AppCore.Services;

/// <summary>
/// INetworkConnectivityService
/// </summary>
public interface INetworkConnectivityService
{
    /// <summary>
    /// Gets a value indicating whether this instance has internet access.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance has internet access; otherwise, <c>false</c>.
    /// </value>
    bool HasInternetAccess { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// Determines whether [is device reachable asynchronous] [the specified ip address].
    /// </summary>
    /// <param name="ipAddress">The ip address.</param>
    /// <param name="timeoutMsec">The timeout MSEC.</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task<bool> IsDeviceReachableAsync(System.Net.IPAddress ipAddress, int timeoutMsec = 2000);

    /// <summary>
    /// How the device reaches the network now.
    /// </summary>
    Task<NetworkConnectivityState> GetConnectivityStateAsync();

    /// <summary>
    /// Occurs when [connectivity changed].
    /// </summary>
    event EventHandler? ConnectivityChanged;
}

/// <summary>
/// How the device reaches the network: not at all, over a local network (Wi-Fi, Ethernet), or only
/// over cellular data.
/// </summary>
public enum NetworkConnectivityState
{
    Disconnected,
    Connected,
    Cellular,
}
