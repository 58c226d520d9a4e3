using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;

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
    /// Links the device to the adapter; true once linked.
    /// </summary>
    Task<bool> LinkInterface(InterfaceCommunicationType interfaceCommunicationType);

    /// <summary>
    /// Opens the adapter's port; true when it is open.
    /// </summary>
    bool Open(InterfaceCommunicationType interfaceCommunicationType);

    /// <summary>
    /// Tests the connection to the chosen adapter and the vehicle, for the setup assistant.
    /// </summary>
    Task<ScanToolTestResult> BeginTestAsync();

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
