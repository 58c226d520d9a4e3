using WelmeBex.InAppPurchasing;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.OBD2.TroubleCodes;
using WelmeBex.Resources;
using WelmeBex.Resources.General;
using WelmeBex.Utilities.OBD2;
using WelmeBex.Utilities.Services;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// An implementation of the <see cref="IEnhancedDiagnosticService" /> interface to provide enhanced diagnostic access.
/// </summary>
public class EnhancedDiagnosticService : IEnhancedDiagnosticService, IEnhancedModuleProvider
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
    public bool SupportsEnhancedDiagnostics => (scanTool.IsConnected) && (scanTool.Communicator != null) && scanTool.Communicator.IsFeatureSupported(WelmeBex.OBD2.Communications.Adapters.AdapterFeature.EnhancedModes);

    /// <summary>
    /// The enhanced diagnostic service.
    /// </summary>
    public IEnhancedDiagnosticManager Manager => di;

    /// <summary>
    /// SupportsEnhancedDiagnostics reads the scan tool live on every call, so the answer changes as
    /// the dongle connects or disconnects.
    /// </summary>
    private readonly ScanTool scanTool;
    private readonly IErrorService errorService;
    private readonly IDialogService dialogService;
    private readonly IEnhancedDiagnosticManager di;
    private readonly IInAppPurchaseService inAppPurchaseService;

    /// <summary>
    /// Hands the manager to the purchase service, which the manager asks about licences.
    /// </summary>
    public void Initialize() => inAppPurchaseService.SetEnhancedDiagnosticManager(di);

    /// <summary>
    /// True when the manager holds a diagnostic: it holds the one of the vehicle in use.
    /// </summary>
    public bool AreEnhancedDiagnosticsLoaded(Utilities.VehicleManagement.Vehicle vehicle) => di.Diagnostic != null;

    public Task LoadLicensedDiagnosticProvidersAsync(IVehicleDatabaseProxy vehicleDatabaseProxy) => Task.Run(() => di.LoadLicensedDiagnosticProviders(vehicleDatabaseProxy));

    /// <summary>
    /// The diagnostic loaded; the manufacturers' diagnostics here have no retries or handshake to
    /// leave out.
    /// </summary>
    public EnhancedDiagnostic GetEnhancedDiagnosticWithConnectionRestrictions() => di.Diagnostic;

    /// <summary>
    /// The add-ons' downloads, which bring the enhanced diagnostic content.
    /// </summary>
    public event EventHandler EnhancedDiagnosticDownloadStateChanged
    {
        add => inAppPurchaseService.HasActiveDownloadsChanged += value;
        remove => inAppPurchaseService.HasActiveDownloadsChanged -= value;
    }

    public async Task<bool> ClearAllTroubleCodes(ClearCodeOptions clearCodeOptions, Action<string> updateStatus)
    {
        EnhancedDiagnostic diagnostic = di.Diagnostic;
        var modules = diagnostic?.Modules.Where(module => clearCodeOptions.EnhancedModulesToInclude?.Contains(module.Address) == true
            && (!clearCodeOptions.HighSpeedCanRespondersOnly || clearCodeOptions.CanRespondingEcuAddresses.Contains(module.Address))).ToList() ?? [];
        clearCodeOptions.IncludeGenericOBD2 = true;
        updateStatus(Strings.ClearingTroubleCodesCaption);
        bool cleared = (await Task.Run(() => scanTool.TroubleCodes.ClearTroubleCodes(clearCodeOptions))).Count == 0;
        foreach (EnhancedModule module in modules)
        {
            updateStatus(string.Format(AppResources.ClearingTroubleCodesOfModuleFormat, module.Name));
            EnhancedNetwork network = diagnostic.Networks.First(network => network.Modules.Contains(module));
            cleared &= await Task.Run(() => network.ClearTroubleCodes(scanTool, module));
        }
        if (!cleared)
            updateStatus(Strings.ClearTroubleCodesEngineRunningWarning);

        return cleared;
    }
}
