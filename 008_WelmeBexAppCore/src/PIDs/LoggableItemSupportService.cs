using WelmeBex.AppCore.Services;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Utilities;

namespace WelmeBex.AppCore.PIDs;

/// <summary>
/// Service used for support check of loggable items.
/// </summary>
public class LoggableItemSupportService : ILoggableItemSupportService
{
    /// <summary>
    /// The scan tool for the current connection.
    /// </summary>
    private readonly ScanTool scanTool;

    /// <summary>
    /// The enhanced diagnostic service.
    /// </summary>
    private readonly IEnhancedDiagnosticService enhancedDiagnosticService;

    /// <summary>
    /// The vehicle management service.
    /// </summary>
    private readonly IVehicleManagementService vehicleManagementService;

    /// <summary>
    /// Initializes a new instance of the <see cref="LoggableItemSupportService"/> class.
    /// </summary>
    /// <param name="scanTool">The scan tool for the current connection.</param>
    /// <param name="enhancedDiagnosticService">The enhanced diagnostic service.</param>
    /// <param name="vehicleManagementService">The vehicle management service.</param>
    public LoggableItemSupportService(
        ScanTool scanTool,
        IEnhancedDiagnosticService enhancedDiagnosticService,
        IVehicleManagementService vehicleManagementService)
    {
        // The dependencies are stored as given with no null checks, so a null argument surfaces
        // only where a member first uses it.
        this.scanTool = scanTool;
        this.enhancedDiagnosticService = enhancedDiagnosticService;
        this.vehicleManagementService = vehicleManagementService;
    }

    /// <summary>
    /// An item is supported when the connected vehicle reports its PID supported; the device's
    /// location (GPS) and a user PID, read by its own request, always are.
    /// </summary>
    public Task<bool> IsSupportedAsync(LoggableItem item) =>
        Task.FromResult(item.PID is WelmeBex.OBD2.Parameters.GpsPID or AdvancedUserPID || this.GetPIDProvider().GetSAEPIDs().Contains(item.PID));

    /// <summary>
    /// The PIDs are those the connected vehicle supports.
    /// </summary>
    public IPIDProvider GetPIDProvider() => this.scanTool.PIDs;
}
