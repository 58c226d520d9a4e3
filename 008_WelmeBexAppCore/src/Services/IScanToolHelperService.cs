using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using WelmeBex.OBD2;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// IScanToolHelperService
/// </summary>
public interface IScanToolHelperService
{
    /// <summary>
    /// Gets the scan tool.
    /// </summary>
    ScanTool ScanTool { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// Gets a value indicating whether this instance is connected.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is connected; otherwise, <c>false</c>.
    /// </value>
    bool IsConnected { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// Gets or sets whether the reconnect alert should be closed: false while the main page is
    /// appearing.
    /// </summary>
    bool CloseReconnectAlert { get; set; }

    /// <summary>
    /// Gets the required settings.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task<IList<PermissionDetails>> GetPermissionsRequiredToConnectAsync();

    /// <summary>
    /// Connects the asynchronous.
    /// </summary>
    /// <param name="isReconnecting">if set to <c>true</c> [is reconnecting].</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task ConnectAsync(bool isReconnecting = false);

    /// <summary>
    /// Disconnects the asynchronous.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task DisconnectAsync();

    /// <summary>
    /// Tests the connection.
    /// </summary>
    /// <param name="onInterfaceConnectionResultAsync">The on interface connection result asynchronous.</param>
    /// <param name="onVehicleConnectionResultAsync">The on vehicle connection result asynchronous.</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task TestConnectionAsync(
        System.Func<WelmeBex.OBD2.ConnectionTestResult, Task> onInterfaceConnectionResultAsync,
        System.Func<WelmeBex.OBD2.ConnectionTestResult, Task> onVehicleConnectionResultAsync);
}
