using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using WelmeBex.AppCore.Primitives;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// IVehicleManagementService
/// </summary>
public interface IVehicleManagementService : 
    IVehicleManagementBase, 
    IVinResolver, 
    IVehicleDatabaseProxy, 
    IPIDProvider
{
    /// <summary>
    /// Occurs when a new enhanced diagnostic has been loaded.
    /// </summary>
    event EventHandler NewEnhancedDiagnosticLoaded;

    /// <summary>
    /// The coding changes of the loaded enhanced diagnostic.
    /// </summary>
    EnhancedCodingMacro Macro { get; }

    /// <summary>
    /// Closes the coding network's channel when it is open.
    /// </summary>
    void DisconnectEnhancedNetworkIfAlreadyConnected();

    /// <summary>
    /// Displays the possible vehicles selector asynchronous.
    /// </summary>
    /// <param name="possibleVehicles">The possible vehicles.</param>
    /// <param name="displayVehicleEditorButton">if set to <c>true</c> [display vehicle editor button].</param>
    /// <param name="isDisplayingDueToBetterVehicleMatch">if set to <c>true</c> [is displaying due to better vehicle match].</param>
    /// <returns></returns>
    /// <summary>
    /// The product the app is unlocked with, and whether it runs in simulation mode.
    /// </summary>
    Task<SkInformation> GetSkInformation();

    /// <summary>
    /// The vehicle quick selects, the vehicles' names in the order last stored, and the one
    /// selected: the active vehicle's.
    /// </summary>
    Task<(List<string> VehicleNames, string ActiveVehicle)> DeserializeAndSplitVehicleQuickSelectList();

    /// <summary>
    /// Stores the quick selects and the name of the one selected.
    /// </summary>
    Task SerializeVehicleQuickSelectList(List<string> vehicleNames, string activeVehicleName);

    [MethodImpl(MethodImplOptions.NoInlining)]
    Task<VinDecodedVehicle?> DisplayPossibleVehiclesSelectorAsync(
        List<VinDecodedVehicle> possibleVehicles,
        bool displayVehicleEditorButton,
        bool isDisplayingDueToBetterVehicleMatch);

    /// <summary>
    /// Determines whether the specified year has licensed enhanced diagnostics.
    /// </summary>
    /// <param name="year">The year.</param>
    /// <param name="make">The make.</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    bool HasLicensedEnhancedDiagnostics(int year, string make);

    /// <summary>
    /// Opens the purchase extras for vehicle page.
    /// </summary>
    /// <param name="vehicle">The vehicle.</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task OpenPurchaseExtrasForVehiclePageAsync(Vehicle vehicle);

    /// <summary>
    /// Scans for supported enhanced pids asynchronous.
    /// </summary>
    /// <param name="rescan">if set to <c>true</c> [rescan].</param>
    /// <param name="networks">The networks that can be specified, or null for all networks</param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task ScanForSupportedEnhancedPidsAsync(bool rescan, EnhancedNetwork[]? networks = null);

    /// <summary>
    /// Makes the vehicle the active one and loads its car-screen configuration; false when that
    /// fails and <paramref name="throwOnError"/> is off.
    /// </summary>
    Task<bool> LoadVehicleCarScreenConfigurationAsync(Vehicle vehicle, bool throwOnError);

    /// <summary>
    /// Makes the vehicle the active one and loads its configuration (the car screen's).
    /// </summary>
    Task LoadConfigurationAsync(Vehicle vehicle);

    /// <summary>
    /// True when the vehicle belongs to the signed-in account.
    /// </summary>
    bool DoesUserOwnVehicle(Vehicle vehicle);

    /// <summary>
    /// The vehicle's stored profile, read again to be updated; null when it isn't stored or
    /// couldn't be read, <see cref="LastException"/> telling why.
    /// </summary>
    Task<Vehicle?> GetBaseInformationForUpdateAsync(string vehicleId, CancellationToken userCancellationToken);

    Exception? LastException { get; }

    /// <summary>
    /// True while a vehicle is active, whose stored diagnostic reports can be loaded.
    /// </summary>
    bool CanLoadStoredDiagnosticReports();

    /// <summary>
    /// The active vehicle's stored data of that type, oldest first.
    /// </summary>
    Task<List<IStoredVehicleDataItem>> GetStoredDataItems(StoredVehicleDataItemType type);

    /// <summary>
    /// Stores the data, serialized, with the active vehicle.
    /// </summary>
    Task StoreVehicleData(object data, StoredVehicleDataItemType type);

    /// <summary>
    /// Adds a vehicle from the name and VIN the user enters, its year decoded from the VIN and its
    /// build picked among the vehicles of that year, and makes it the active one; OK once added.
    /// </summary>
    Task<OperationResult> ShowManualVinInputWindow(EntryPointType entryPoint);

    /// <summary>
    /// The manufacturer's figures of the build, in a vehicle marked as optimised by them; null for
    /// a build of which none are known.
    /// </summary>
    Task<Vehicle> GetAddVehicleVinDecodeInfo(string make, string model, string option);

    /// <summary>
    /// Lets the user pick the vehicle in use.
    /// </summary>
    void DisplayVehicleSelection(bool requireVehicleSelection);

    /// <summary>
    /// Bracket a change made to the active vehicle: its listeners read it again when it completes.
    /// </summary>
    void VehicleUpdateBegin();

    void VehicleUpdateComplete();

    /// <summary>
    /// The enhanced networks of the active vehicle's enhanced diagnostic.
    /// </summary>
    IEnumerable<EnhancedNetwork> EnhancedNetworkOptions { get; }

    /// <summary>
    /// Opens the enhanced network chosen for the connection on the scan tool.
    /// </summary>
    Task EnhancedInitAndQuietModeAsync();

    /// <summary>
    /// Answers, through CheckForEnhancedDiagnosticsUpdate, whether bought enhanced diagnostic
    /// content waits to be downloaded; HomePage_DownloadAvailableStateChanged is raised as that
    /// answer changes.
    /// </summary>
    void RequestCheckForEnhancedDiagnosticsUpdate();

    event EventHandler<HasUpdateArgs> CheckForEnhancedDiagnosticsUpdate;

    event EventHandler HomePage_DownloadAvailableStateChanged;

    /// <summary>
    /// Raised as a download of content starts on the page that manages the add-ons' files.
    /// </summary>
    event EventHandler ManageFilesPage_DownloadDiagnosticContentClicked;

    /// <summary>
    /// Opens the page that manages the add-ons' files: the extras, where they are downloaded.
    /// </summary>
    void NavigateToManageFiles();

    void OpenPage(PageLink page);

    /// <summary>
    /// A number typed into a field, kept within its bounds; text that is no number keeps the
    /// current value.
    /// </summary>
    double ValidateAndBound(string value, double currentValue, double min, double max);
}
