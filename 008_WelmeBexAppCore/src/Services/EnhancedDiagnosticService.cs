using WelmeBex.InAppPurchasing;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.Utilities.Services;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// An implementation of the <see cref="IEnhancedDiagnosticService" /> interface to provide enhanced diagnostic access.
/// </summary>
public class EnhancedDiagnosticService : IEnhancedDiagnosticService
{
    /// <summary>
    /// Constructor for the <see cref="EnhancedDiagnosticService" /> class.
    /// </summary>
    /// <param name="scanTool">The scan tool instance.</param>
    /// <param name="inAppPurchaseService">The in-app purchase service instance.</param>
    /// <param name="directoryService">The directory service instance.</param>
    /// <param name="errorService">The error service instance.</param>
    /// <param name="dialogService">The dialog service instance.</param>
    public EnhancedDiagnosticService(ScanTool scanTool, IInAppPurchaseService inAppPurchaseService, IDirectoryService directoryService, IErrorService errorService, IDialogService dialogService)
    {
        this.scanTool = scanTool;
        this.errorService = errorService;
        this.dialogService = dialogService;
        this.inAppPurchaseService = inAppPurchaseService;
        // The manager is built once here and shared through Manager, so every caller sees the same
        // enhanced diagnostic state for the lifetime of this service.
        di = new EnhancedDiagnosticManager(scanTool, inAppPurchaseService, directoryService);
    }

    /// <summary>
    /// A value indicating whether the dongle supports enhanced diagnostic functions.
    /// </summary>
    public bool SupportsEnhancedDiagnostics => scanTool.IsConnected && scanTool.Settings.DoesConnectedInterfaceSupportEnhancedDiagnostics;

    /// <summary>
    /// The enhanced diagnostic service.
    /// </summary>
    public IEnhancedDiagnosticManager Manager => di;

    /// <summary>
    /// Hands the manager to the purchase service and reads the store's purchases, whose licences
    /// the manager asks for; a failure goes to the error service.
    /// </summary>
    public async void Initialize()
    {
        inAppPurchaseService.SetEnhancedDiagnosticManager(di);
        try
        {
            await inAppPurchaseService.InitializeAsync();
        }
        catch (Exception ex)
        {
            errorService.NotifyError(ex);
        }
    }

    /// <summary>
    /// True when the loaded diagnostic is the vehicle's: its year, make and model.
    /// </summary>
    public bool AreEnhancedDiagnosticsLoaded(Vehicle vehicle)
        => di.Diagnostic?.Vehicle is { } loaded && vehicle != null && loaded.Year == vehicle.Year
           && string.Equals(loaded.Make, vehicle.Make, StringComparison.OrdinalIgnoreCase) && string.Equals(loaded.Model, vehicle.Model, StringComparison.OrdinalIgnoreCase);

    public Task LoadLicensedDiagnosticProvidersAsync(IVehicleDatabaseProxy vehicleDatabaseProxy)
        => Task.Run(() => di.LoadLicensedDiagnosticProviders(vehicleDatabaseProxy));

    /// <summary>
    /// The loaded diagnostic; null while none is loaded.
    /// </summary>
    public EnhancedDiagnostic GetEnhancedDiagnosticWithConnectionRestrictions() => di.Diagnostic;

    /// <summary>
    /// SupportsEnhancedDiagnostics reads the scan tool live on every call, so the answer changes as
    /// the dongle connects or disconnects.
    /// </summary>
    private readonly ScanTool scanTool;
    private readonly IErrorService errorService;
    private readonly IDialogService dialogService;
    private readonly IInAppPurchaseService inAppPurchaseService;
    private readonly IEnhancedDiagnosticManager di;
}
