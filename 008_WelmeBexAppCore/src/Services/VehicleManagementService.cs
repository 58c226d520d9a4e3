/*
 * Connects vehicle selection, quick-select preferences, licensing, stored vehicle data and
 * enhanced diagnostics to the dialog, navigation, purchase and car-screen services, using the
 * vehicle store and active vehicle from VehicleManagementBase. Loading a configuration sets the
 * active vehicle first and then reloads the car screen, and the quick-select list and
 * active-vehicle name are kept in MAUI Preferences. The enhanced coding macro is built once and
 * shared by every later caller.
 */
using WelmeBex.OBD2;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Serialization;
using WelmeBex.Utilities.VehicleManagement;
using CommunityToolkit.Mvvm.ComponentModel;
using WelmeBex.Resources;

namespace WelmeBex.AppCore.Services;

public partial class VehicleManagementService(IDialogService dialogService, INavigationService navigationService, WelmeBex.InAppPurchasing.IInAppPurchaseService inAppPurchaseService, ScanTool? scanTool = null, ICarScreenService? carScreenService = null, IEnhancedDiagnosticService? enhancedDiagnosticService = null, WelmeBex.Vehicles.Database.IVehicleMakeDatabaseHelper? vehicleMakeDatabaseHelper = null)
    : VehicleManagementBase, IVehicleManagementService
{
    public event EventHandler NewEnhancedDiagnosticLoaded;

    private EnhancedCodingMacro? macro;

    /// <summary>
    /// Built on first access and cached; scanTool and enhancedDiagnosticService are passed as they
    /// are, so either may be null.
    /// </summary>
    public EnhancedCodingMacro Macro => macro ??= new EnhancedCodingMacro(this, scanTool, enhancedDiagnosticService);

    /// <summary>
    /// Does nothing when no network is connected or it has no channel, though reading Macro still
    /// creates the macro if it does not exist yet.
    /// </summary>
    public void DisconnectEnhancedNetworkIfAlreadyConnected() => Macro.ConnectedNetwork?.Channel?.Close();

    /// <summary>
    /// The user picks one of the vehicles in the vehicle selector; null when none is picked.
    /// </summary>
    public async Task<VinDecodedVehicle?> DisplayPossibleVehiclesSelectorAsync(List<VinDecodedVehicle> possibleVehicles, bool displayVehicleEditorButton, bool isDisplayingDueToBetterVehicleMatch)
    {
        // One Vehicle per candidate, in the same order, so a position in this list maps back to
        // the same position in possibleVehicles.
        var vehicles = possibleVehicles.Select(v => new Vehicle { Name = v.ToString(), VIN = v.VIN, Year = v.Year, Make = v.Make, Model = v.Model, Option = v.Option }).ToList();
        var chosen = await dialogService.DisplayVehicleSelectorAsync(vehicles, null);
        return chosen == null ? null : possibleVehicles[vehicles.IndexOf(chosen)];
    }

    /// <summary>
    /// IsApplicable is null when there is no scan tool, and ProductId is the first purchased
    /// feature's identifier, or null if nothing was purchased.
    /// </summary>
    public Task<SkInformation> GetSkInformation() => Task.FromResult(new SkInformation
    {
        IsApplicable = scanTool?.IsSimulationModeEnabled,
        ProductId = inAppPurchaseService.GetLicenseFeatureInformation().FirstOrDefault(feature => feature.Purchased)?.FeatureIdentifier,
    });

    private const string VehicleQuickSelectListKey = "VehicleQuickSelectList";
    private const string VehicleQuickSelectKey = "VehicleQuickSelect";

    public Task<(List<string> VehicleNames, string ActiveVehicle)> DeserializeAndSplitVehicleQuickSelectList()
    {
        var names = GetVehicles().Select(vehicle => vehicle.Description).ToList();
        // Empty entries are dropped, so a missing preference gives an empty array.
        var stored = Microsoft.Maui.Storage.Preferences.Default.Get(VehicleQuickSelectListKey, string.Empty).Split('\n', StringSplitOptions.RemoveEmptyEntries);
        // Keeps stored names that still exist, in stored order, then adds new ones; e.g. stored
        // [B, X] and names [A, B] give [B, A].
        var quickSelects = stored.Where(names.Contains).Concat(names).Distinct().ToList();
        // The active vehicle's description wins, and the saved name is used only when no vehicle
        // is active.
        return Task.FromResult((quickSelects, ActiveVehicle?.Description ?? Microsoft.Maui.Storage.Preferences.Default.Get(VehicleQuickSelectKey, string.Empty)));
    }

    public Task SerializeVehicleQuickSelectList(List<string> vehicleNames, string activeVehicleName)
    {
        // Newline-joined to match the split in DeserializeAndSplitVehicleQuickSelectList.
        Microsoft.Maui.Storage.Preferences.Default.Set(VehicleQuickSelectListKey, string.Join('\n', vehicleNames));
        Microsoft.Maui.Storage.Preferences.Default.Set(VehicleQuickSelectKey, activeVehicleName ?? string.Empty);
        return Task.CompletedTask;
    }

    public bool HasLicensedEnhancedDiagnostics(int year, string make) => inAppPurchaseService.WereEnhancedDiagnosticsObtainedForYearAndMake(year, make);

    /// <summary>
    /// Account sign-in stand-in: no account is signed in, so no vehicle is owned by one.
    /// </summary>
    public bool DoesUserOwnVehicle(Vehicle vehicle) => false;

    public Task OpenPurchaseExtrasForVehiclePageAsync(Vehicle vehicle) => navigationService.Settings.OpenPurchaseExtrasPageAsync();

    /// <summary>
    /// The library here has no scan of a network's supported enhanced PIDs, and nothing calls this.
    /// </summary>
    public Task ScanForSupportedEnhancedPidsAsync(bool rescan, EnhancedNetwork[]? networks = null) => throw new NotSupportedException();

    /// <summary>
    /// With throwOnError false, any failure becomes false; otherwise the exception reaches the
    /// caller.
    /// </summary>
    public async Task<bool> LoadVehicleCarScreenConfigurationAsync(Vehicle vehicle, bool throwOnError)
    {
        try
        {
            await LoadConfigurationAsync(vehicle);
            return true;
        }
        catch (Exception) when (!throwOnError)
        {
            return false;
        }
    }

    public async Task LoadConfigurationAsync(Vehicle vehicle)
    {
        // The active vehicle must be set before the car screen reloads, and that reload is skipped
        // when there is no car screen service.
        await SetActiveVehicle(vehicle);
        if (carScreenService != null)
            await carScreenService.LoadConfigurationAsync();
    }

    public bool CanLoadStoredDiagnosticReports() => ActiveVehicle != null;

    public Exception? LastException { get; private set; }

    public async Task<Vehicle?> GetBaseInformationForUpdateAsync(string vehicleId, CancellationToken userCancellationToken)
    {
        // Cleared first so LastException describes only this call; a failure, including
        // cancellation, returns null and keeps the exception.
        LastException = null;
        try
        {
            return await Task.Run(() => VehicleDatabase.FindById(vehicleId), userCancellationToken);
        }
        catch (Exception ex)
        {
            LastException = ex;
            return null;
        }
    }

    /// <summary>
    /// Items of the requested type, oldest first.
    /// </summary>
    public Task<List<IStoredVehicleDataItem>> GetStoredDataItems(StoredVehicleDataItemType type) =>
        Task.FromResult(Load<StoredVehicleDataItem>().Where(item => item.Type == type).OrderBy(item => item.Date).ToList<IStoredVehicleDataItem>());

    public Task StoreVehicleData(object data, StoredVehicleDataItemType type)
    {
        // Stored with the local time and the data serialized as JSON.
        Insert([new StoredVehicleDataItem { Type = type, Date = DateTime.Now, Content = SerializerFactory.Create(SerializerKind.Json).ToSerializedValue(data) }]);
        return Task.CompletedTask;
    }

    #region classOverrides

    /// <summary>
    /// These base hooks are overridden with no action, so those events are ignored here.
    /// </summary>
    protected override void OnEnhancedDiagnosticSupportedPidScanRequired(EnhancedNetwork[] networks)
    {
    }

    protected override void OnIncompatibleDiagnosticDatabaseVersionDetected(IncompatibleDiagnosticDatabaseVersionEventArgs e)
    {
    }

    protected override void OnUnableToReadAndDetermineVinDueToUnsafeConditions()
    {
    }
    #endregion
}
