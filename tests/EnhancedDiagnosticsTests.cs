/*
 * Tests the enhanced, per-make diagnostics from purchase to vehicle I/O. The constructor writes
 * two add-ons under a per-test temporary folder: a manifest, feature files and a SQLite database,
 * the first encrypted with MitsubishiDatabase's own key and the second unkeyed. It zips each
 * add-on into the folder that FeatureDownloadServer serves. ConnectAsync then buys each product
 * through InAppPurchaseService, waiting for the download, or extracts the archive when the
 * purchase does not complete. It connects a ScanTool in DemoMode and loads the licensed providers.
 * Tests that expect a licence add the product to StoreAccount.PayableProductIds first, and Dispose
 * empties that shared account under its lock.
 */
using System.IO.Compression;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Plugin.InAppBilling;
using SQLite;
using WelmeBex.Core.Logging;
using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.Enhanced.Mitsubishi.Database;
using WelmeBex.Enhanced.Mitsubishi.Tables;
using WelmeBex.AppCore.Services;
using WelmeBex.InAppPurchasing;
using WelmeBex.Mvvm.ViewModels.Customize;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.SqlCipher.SQLite.Extensions;
using WelmeBex.Utilities.Services;
using WelmeBex.WebServices;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// Manufacturer diagnostics behind their licence: a Mitsubishi add-on whose manifest and encrypted
/// database are built here, bought (or not) from the billing stand-in and read over the emulated
/// adapter.
/// </summary>
[Collection(nameof(StoreAccount))]
public class EnhancedDiagnosticsTests : IDisposable
{
    /// <summary>
    /// Each identifier names the add-on's content folder, its feature files, its server folder and
    /// its manifest's FeatureIdentifier; ConnectAsync also finds the store category by it.
    /// </summary>
    private const string Product = "com.welmebex.diagnostics.enhanced.mitsubishi.2015";
    private const string ToyotaProduct = "com.welmebex.diagnostics.enhanced.toyota.2015";

    /// <summary>
    /// xUnit builds a new instance per test, so each test gets its own folder; every path below
    /// (content, server, app, older.db and the vehicle store) lives under it, and Dispose deletes
    /// it recursively.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory("enhanced").FullName;
    /// <summary>
    /// Serves folder/server, where PublishAddOns places one 1.0.zip per product folder.
    /// </summary>
    private readonly FeatureDownloadServer.FeatureDownloadServer server;
    /// <summary>
    /// Assigned by ConnectAsync and handed by tests to the view models and services that need the
    /// real service rather than an Answers object.
    /// </summary>
    private EnhancedDiagnosticService enhancedDiagnosticService;
    /// <summary>
    /// Assigned by ConnectAsync; the licensed clearing test passes it to VehicleManagementService.
    /// </summary>
    private InAppPurchaseService purchases;

    /// <summary>
    /// The databases must exist inside each content folder before PublishAddOns zips it, or the
    /// archives would carry only the manifests and feature files.
    /// </summary>
    public EnhancedDiagnosticsTests()
    {
        CreateDatabase(CreateAddOn(Product, "Mitsubishi"));
        CreateToyotaDatabase(CreateAddOn(ToyotaProduct, "Toyota"));
        server = new FeatureDownloadServer.FeatureDownloadServer(Path.Combine(folder, "server"));
        PublishAddOns();
        Shared.BaseAddress = server.BaseAddress;
    }

    public void Dispose()
    {
        // The lock guards the shared StoreAccount collections; clearing both leaves the next test
        // in the collection with nothing payable and nothing bought.
        lock (StoreAccount.Purchases)
        {
            StoreAccount.PayableProductIds.Clear();
            StoreAccount.Purchases.Clear();
        }
        server.Dispose();
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// The add-on of one make on the server: its feature files, and the manifest of its diagnostics,
    /// whose database lies beside the manifest at the path returned.
    /// </summary>
    private string CreateAddOn(string product, string manufacturer)
    {
        // Layout under content/<product>: <manufacturer>/ holds the manifest and the database,
        // while the two .feature files sit at the product root.
        string content = Path.Combine(folder, "content", product);
        Directory.CreateDirectory(Path.Combine(content, manufacturer));
        // The manifest covers 2015 alone, and its DatabaseDirectoryRelativePath and
        // DatabaseFileName resolve to the same <manufacturer>/<manufacturer>.db path returned
        // below.
        File.WriteAllText(Path.Combine(content, manufacturer, "welmebex_enhanced_diagnostic_service_manifest.xml"),
            $"<Manifest><Version>4.0</Version><FeatureIdentifier>{product}</FeatureIdentifier><Manufacturer>{manufacturer}</Manufacturer>" +
            $"<VehicleYears><Year>2015</Year></VehicleYears><DatabaseFileName>{manufacturer}.db</DatabaseFileName>" +
            $"<DatabaseDirectoryRelativePath>{manufacturer}</DatabaseDirectoryRelativePath></Manifest>");
        // The content version "1.0" matches the 1.0.zip name PublishAddOns gives the archive.
        File.WriteAllText(Path.Combine(content, product + ".feature"), manufacturer);
        File.WriteAllText(Path.Combine(content, product + ".feature.contentversion"), "1.0");
        // The file does not exist yet; CreateDatabase or CreateToyotaDatabase creates it at this
        // path.
        return Path.Combine(content, manufacturer, manufacturer + ".db");
    }

    private void PublishAddOns()
    {
        // CreateFromDirectory leaves out the base folder, so archive entries are relative to
        // content/<product>, and extracting one drops the manufacturer folder and feature files
        // straight into the target directory.
        foreach (string product in new[] { Product, ToyotaProduct })
        {
            string serverFolder = Directory.CreateDirectory(Path.Combine(folder, "server", product)).FullName;
            ZipFile.CreateFromDirectory(Path.Combine(folder, "content", product), Path.Combine(serverFolder, "1.0.zip"));
        }
    }

    /// <summary>
    /// The Toyota tables, unkeyed as the Toyota database holds no key: one 2015 Prius whose body
    /// module (7E0, UDS) has a customisation item read and written at F401, byte 1, bits 0 to 2.
    /// </summary>
    private static void CreateToyotaDatabase(string path)
    {
        // No SetKey call, so the file stays plain SQLite.
        using var db = new SQLiteConnection(path);
        db.CreateTable<DatabaseVersion>();
        db.CreateTable<WelmeBex.Enhanced.Toyota.Tables.VehicleMake>();
        db.CreateTable<WelmeBex.Enhanced.Toyota.Tables.VehicleModel>();
        db.CreateTable<WelmeBex.Enhanced.Toyota.Tables.VehicleOption>();
        db.CreateTable<WelmeBex.Enhanced.Toyota.Tables.Vehicle>();
        db.CreateTable<WelmeBex.Enhanced.Toyota.Tables.VehicleModule>();
        db.CreateTable<WelmeBex.Enhanced.Toyota.Tables.Module>();
        db.CreateTable<WelmeBex.Enhanced.Toyota.Tables.ModuleMetaData>();
        db.CreateTable<WelmeBex.Enhanced.Toyota.Tables.ModuleException>();
        db.CreateTable<WelmeBex.Enhanced.Toyota.Tables.Parameter>();
        db.CreateTable<WelmeBex.Enhanced.Toyota.Tables.ParameterMetaData>();
        db.CreateTable<WelmeBex.Enhanced.Toyota.Tables.ParameterState>();
        db.CreateTable<WelmeBex.Enhanced.Toyota.Tables.CustomizationCategory>();
        db.CreateTable<WelmeBex.Enhanced.Toyota.Tables.CustomizationItem>();
        db.CreateTable<WelmeBex.Enhanced.Toyota.Tables.CustomizationSetting>();
        db.CreateTable<WelmeBex.Enhanced.Toyota.Tables.CustomizationMetaData>();
        // Only Major is set here, so Minor keeps its default.
        db.Insert(new DatabaseVersion { Major = 1 });
        db.Insert(new WelmeBex.Enhanced.Toyota.Tables.VehicleMake { Id = 1, Name = "Toyota" });
        db.Insert(new WelmeBex.Enhanced.Toyota.Tables.VehicleModel { Id = 1, Name = "Prius" });
        // The joins use VehicleId 100, not the row Id 1: VehicleModule and Module both point at
        // 100 and share EcuId 5.
        db.Insert(new WelmeBex.Enhanced.Toyota.Tables.Vehicle { Id = 1, Year = 2015, MakeId = 1, ModelId = 1, VehicleId = 100 });
        db.Insert(new WelmeBex.Enhanced.Toyota.Tables.VehicleModule { EcuId = 5, VehicleId = 100 });
        // Requests go to 0x7E0 and replies come from 0x7E8; ModuleMetaDataId 1 gives the module
        // the name "Body", which the history test reuses.
        db.Insert(new WelmeBex.Enhanced.Toyota.Tables.Module { EcuId = 5, VehicleId = 100, Protocol = 4, Address = 0x7E0, OBD2Address = 0x7E8, ModuleMetaDataId = 1 });
        db.Insert(new WelmeBex.Enhanced.Toyota.Tables.ModuleMetaData { Id = 1, Name = "Body" });
        db.Insert(new WelmeBex.Enhanced.Toyota.Tables.CustomizationCategory { Id = 1, Name = "Lights" });
        // One metadata table names both items and settings: Id 1 names the item, while Ids 2 and 3
        // name its two settings.
        db.Insert(new WelmeBex.Enhanced.Toyota.Tables.CustomizationMetaData { Id = 1, Name = "Daytime running lights" });
        db.Insert(new WelmeBex.Enhanced.Toyota.Tables.CustomizationMetaData { Id = 2, Name = "On" });
        // Three bits allow values 0 to 7, read from and written to the same identifier F401 at
        // byte index 1; ReadCurrentValue makes the item read its active setting from the module.
        db.Insert(new WelmeBex.Enhanced.Toyota.Tables.CustomizationItem { Id = 1, UniqueId = "TOY-DRL", EcuId = 5, CategoryId = 1, ReadValueType = WelmeBex.Enhanced.Toyota.Tables.CustomizationReadValueType.ReadCurrentValue, ReadAddress = 0xF401, ReadStartByteIndex = 1, ReadNumberOfBytes = 1, ReadNumberOfBits = 3, WriteAddress = 0xF401, WriteStartByteIndex = 1, WriteNumberOfBytes = 1, WriteNumberOfBits = 3, NameMetaDataId = 1 });
        // Value 7 sets all three bits, so a read of 7 maps to "On". It is inserted before "Off",
        // and the customisation screen lists the settings in that order.
        db.Insert(new WelmeBex.Enhanced.Toyota.Tables.CustomizationSetting { CustomizationItemId = 1, Value = 7, NameMetaDataId = 2 });
        db.Insert(new WelmeBex.Enhanced.Toyota.Tables.CustomizationMetaData { Id = 3, Name = "Off" });
        // Value 0, every bit clear, maps to "Off".
        db.Insert(new WelmeBex.Enhanced.Toyota.Tables.CustomizationSetting { CustomizationItemId = 1, Value = 0, NameMetaDataId = 3 });
    }

    /// <summary>
    /// The tables the Mitsubishi data classes declare, keyed with the key the Mitsubishi database
    /// opens them with: one 2015 Outlander whose engine module (7E0, answering from 7E8, UDS on
    /// CAN) reads its module voltage by DID F442 in millivolts, beside a transmission module (7E1,
    /// answering from 7E9) on the same bus.
    /// </summary>
    private static void CreateDatabase(string path, int majorVersion = 4)
    {
        // Reads the class's non-public static Key by reflection so the test file is encrypted
        // exactly as MitsubishiDatabase expects. If the property is renamed or made an instance
        // member, GetProperty returns null and this line throws NullReferenceException.
        var key = (string)typeof(MitsubishiDatabase).GetProperty("Key", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        using var db = new SQLiteConnection(path);
        // The key is set before any table exists, so the whole file is encrypted; the read-only
        // test shows that a keyless connection cannot even read sqlite_master.
        db.SetKey(key);
        db.CreateTable<DatabaseVersion>();
        db.CreateTable<VehicleModel>();
        db.CreateTable<VehicleOption>();
        db.CreateTable<Vehicle>();
        db.CreateTable<VehicleDataDocument>();
        db.CreateTable<DataDocument>();
        db.CreateTable<DataDocumentModule>();
        db.CreateTable<ModuleMetaData>();
        db.CreateTable<Parameter>();
        db.CreateTable<ParameterMetaData>();
        db.CreateTable<ParameterState>();
        db.CreateTable<ParameterStateDisplay>();
        db.CreateTable<DTC>();
        db.CreateTable<DTCDescription>();
        // Major 4 is the version the software accepts; the read-only test passes 3 to get a
        // database it must refuse.
        db.Insert(new DatabaseVersion { Major = majorVersion, Minor = 33 });
        db.Insert(new VehicleModel { Id = 1, Name = "Outlander" });
        db.Insert(new Vehicle { Id = 1, Year = 2015, ModelId = 1 });
        // Two data documents share vehicle 1 on the same 11-bit high-speed CAN bus with UDS:
        // ENGINE on 0x7E0/0x7E8 and CVT on 0x7E1/0x7E9. The module scan and the clearing warning
        // count both of them.
        db.Insert(new DataDocument { Id = 1, Name = "ENGINE", HardwareProtocol = MitsubishiHardwareProtocol.HSCAN_11, EnhancedApplicationProtocol = MitsubishiApplicationProtocol.UDS });
        db.Insert(new DataDocumentModule { Id = 1, DataDocumentId = 1, ToolToEcuAddress = 0x7E0, EcuToToolAddress = 0x7E8 });
        db.Insert(new ModuleMetaData { Id = 1, Name = "Engine control module", Description = "Engine" });
        db.Insert(new VehicleDataDocument { Id = 1, VehicleId = 1, VehicleFeature = "4B12", DtcType = "ENGINE", DataDocumentId = 1, ModuleMetaDataId = 1 });
        db.Insert(new DataDocument { Id = 2, Name = "CVT", HardwareProtocol = MitsubishiHardwareProtocol.HSCAN_11, EnhancedApplicationProtocol = MitsubishiApplicationProtocol.UDS });
        db.Insert(new DataDocumentModule { Id = 2, DataDocumentId = 2, ToolToEcuAddress = 0x7E1, EcuToToolAddress = 0x7E9 });
        db.Insert(new ModuleMetaData { Id = 2, Name = "Transmission control module" });
        db.Insert(new VehicleDataDocument { Id = 2, VehicleId = 1, VehicleFeature = "CVT", DtcType = "CVT", DataDocumentId = 2, ModuleMetaDataId = 2 });
        db.Insert(new ParameterMetaData { Id = 1, Name = "Module voltage" });
        // Mode 0x22 is the UDS read-by-identifier service, and the reply's two bytes are scaled by
        // 0.001. For example, a raw 13500 becomes 13.5 V. This is the only parameter and it sits
        // on document 1, so the read test finds a single parameter on the engine module.
        db.Insert(new Parameter { Id = 1, DocumentId = 1, ParameterMetaDataId = 1, Mode = 0x22, Address = 0xF442, Size = 2, ScaleFactor = 0.001, UnitType = MitsubishiUnitType.Volts, UniqueId = "MMC-F442" });
    }

    private async Task<(ScanTool ScanTool, EnhancedDiagnosticManager Manager)> ConnectAsync()
    {
        // AppDataDirectory under folder/app is where downloads land and where the unbought
        // archives are extracted below.
        var folders = new InAppPurchasingTests.AppFolders(Path.Combine(folder, "app"));
        // The purchase service gets its own ScanTool, separate from the connected one returned
        // below.
        purchases = new InAppPurchaseService(new ScanTool(), new InAppPurchasingTests.MessageLog(), folders, new InAppPurchasingTests.AppInformation(), null);
        await purchases.InitializeAsync();
        foreach (string product in new[] { Product, ToyotaProduct })
        {
            // Single throws unless exactly one category offers the product, so every product must
            // appear in one category only.
            var category = (await purchases.GetCategoriesAsync()).Single(c => c.Products.Any(p => p.ProductIdentifier == product));
            await purchases.LoadCategoryProductsAsync(category);
            // The handler is attached before the purchase so a download that finishes at once is
            // not missed. Handlers from earlier iterations stay attached, but TrySetResult ignores
            // a second completion.
            var downloaded = new TaskCompletionSource();
            purchases.HasActiveDownloadsChanged += (_, _) => downloaded.TrySetResult();
            if ((await purchases.PurchaseProductAsync(category.Products.Single(p => p.ProductIdentifier == product))).IsPurchaseCompleted)
            {
                // WaitAsync throws TimeoutException if no download change is raised within 30
                // seconds.
                await downloaded.Task.WaitAsync(TimeSpan.FromSeconds(30));
            }
            else
            {
                // Unbought, the data stand as if left on the device.
                ZipFile.ExtractToDirectory(Path.Combine(folder, "server", product, "1.0.zip"), Path.Combine(folders.AppDataDirectory, "AddOns", "Content"), true);
            }
        }

        var scanTool = new ScanTool();
        // DemoMode connects to the emulated adapter whose simulated replies the tests assert
        // against.
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        enhancedDiagnosticService = new EnhancedDiagnosticService(scanTool, purchases, folders, Answers.Of<IErrorService>(), Answers.Of<IDialogService>());
        // The cast gives access to LoadLicensedDiagnosticProviders and Diagnostic on the concrete
        // manager.
        var manager = (EnhancedDiagnosticManager)enhancedDiagnosticService.Manager;
        // Providers are loaded after the purchases above, so a bought product's licence is in
        // place when this runs.
        manager.LoadLicensedDiagnosticProviders(null);
        return (scanTool, manager);
    }

    [Fact]
    public async Task UnpaidStoreRefusesTheManufacturerDiagnosticsAsNotLicensed()
    {
        // Nothing was added to PayableProductIds, so both add-ons are only extracted.
        var (_, manager) = await ConnectAsync();

        // The data are on disk, yet loading fails with the licence reason and no diagnostic is
        // kept.
        var refusal = Assert.Throws<ConnectionFailureException>(() => manager.LoadDiagnostic(2015, "Mitsubishi", "Outlander", null, null));

        Assert.Equal(ConnectionFailureReason.NotLicensedForThisFeature, refusal.Reason);
        Assert.Null(manager.Diagnostic);
    }

    [Fact]
    public async Task PaidStoreReadsAManufacturerParameterOverTheEmulatedAdapter()
    {
        // Only the first product is payable, so the other add-on is extracted without a licence.
        StoreAccount.PayableProductIds.Add(Product);
        var (scanTool, manager) = await ConnectAsync();

        manager.LoadDiagnostic(2015, "Mitsubishi", "Outlander", null, null);
        var pid = Assert.Single(manager.Diagnostic.Parameters);
        // The parameter is read through the network whose modules include its module, the engine
        // module at 0x7E0.
        var result = manager.Diagnostic.Networks.Single(n => n.Modules.Contains(pid.Module)).ReadParameter(scanTool, pid);

        Assert.Equal("Module voltage", pid.Name);
        Assert.Equal("Engine control module", pid.Module.Name);
        // The simulated module voltage swings between 12000 and 16000 mV.
        Assert.InRange(Assert.IsType<PIDResponse>(Assert.Single(result)).ValueMetric, 12, 16);
        // CloseDiagnostic reports true when a diagnostic was open to close.
        Assert.True(manager.CloseDiagnostic());
    }

    [Fact]
    public async Task ModuleScanFindsTheModulesThatAnswerOverTheEmulatedAdapter()
    {
        StoreAccount.PayableProductIds.Add(Product);
        var (scanTool, manager) = await ConnectAsync();
        manager.LoadDiagnostic(2015, "Mitsubishi", "Outlander", null, null);

        // The scan tries both database modules, 0x7E0 and 0x7E1, so two are counted, but only the
        // one that answers is listed as affected.
        var scan = manager.Diagnostic.ScanModuleNetworks(scanTool);

        // The emulated vehicle has an engine module alone.
        Assert.Equal(2, scan.NumberOfModulesScanned);
        Assert.Equal("Engine control module", Assert.Single(scan.AffectedModules).Name);
        Assert.True(scan.ScanPerformed);
    }

    /// <summary>
    /// Clear Codes offers the enhanced modules that answer a tester present; the one picked is sent
    /// the clear with the generic codes, which the emulated engine module refuses, and the user is told.
    /// </summary>
    [Fact]
    public async Task ClearingTroubleCodesOffersTheModulesThatAnswerAndClearsThosePicked()
    {
        StoreAccount.PayableProductIds.Add(Product);
        var (scanTool, manager) = await ConnectAsync();
        manager.LoadDiagnostic(2015, "Mitsubishi", "Outlander", null, null);
        var dialogs = Answers.Of<IDialogService>();
        // The selector's result is computed from its arguments: args[1] holds the offered options;
        // the first is ticked and all are returned.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayMultipleOptionSelector)] = (Func<object?[], object?>)(args =>
        {
            var options = ((IEnumerable<WelmeBex.Mvvm.Core.Primitives.MultipleOptionItem>)args[1]!).ToArray();
            options[0].IsSelected = true;
            return options;
        });
        // TroubleCodes from the diagnostics view-model tests builds the view model with the real
        // enhanced service, so enhanced modules appear in the clear dialog.
        var viewModel = ViewModelsDiagnosticsTests.TroubleCodes(scanTool, dialogs, Answers.Of<INavigationService>(), enhancedDiagnostics: enhancedDiagnosticService);

        await viewModel.ClearCodesCommand.ExecuteAsync(null);

        // Calls[0] is the module selector, and Calls[1], checked next, is the engine-running
        // warning.
        var offered = (IEnumerable<WelmeBex.Mvvm.Core.Primitives.MultipleOptionItem>)Answers.For(dialogs).Calls[0].Args[1]!;
        // The transmission module at 0x7E1 does not answer over the emulated adapter, so only the
        // engine module is offered.
        Assert.Equal(["Engine control module"], offered.Select(option => option.Name));
        Assert.Equal(WelmeBex.Resources.General.Strings.ClearTroubleCodesEngineRunningWarning, Answers.For(dialogs).Calls[1].Args[1]);
        // After the clear, a read that includes generic OBD2 codes finds none.
        Assert.Empty(scanTool.TroubleCodes.ReadTroubleCodes(new WelmeBex.OBD2.TroubleCodes.ReadCodeOptions { IncludeGenericOBD2 = true }).Codes);
    }

    [Fact]
    public async Task PaidStoreReadsAToyotaCustomisationSettingOverTheEmulatedAdapterWhichRefusesToChangeIt()
    {
        // Only the unkeyed add-on's product is payable here.
        StoreAccount.PayableProductIds.Add(ToyotaProduct);
        var (scanTool, manager) = await ConnectAsync();

        // Lexus is served by the Toyota data too, but this database has no Lexus Prius.
        manager.LoadDiagnostic(2015, "Lexus", "Prius", null, null);
        // The Lexus load still yields a diagnostic, only one with no modules.
        Assert.Empty(manager.Diagnostic.Modules);
        manager.LoadDiagnostic(2015, "Toyota", "Prius", null, null);
        // The one CustomizationItem row becomes the diagnostic's only coding.
        var coding = Assert.IsType<WelmeBex.OBD2.Enhanced.Toyota.ToyotaEnhancedCoding>(Assert.Single(manager.Diagnostic.Codings));
        var network = Assert.Single(manager.Diagnostic.Networks);
        // The network is opened first so it has a Channel for the provider's read and write.
        network.Open(scanTool);
        var provider = (WelmeBex.OBD2.Enhanced.Toyota.ToyotaEnhancedDiagnosticProvider)network.Provider;
        // Reads F401, takes byte index 1 and its three low bits, and matches the result to a
        // setting value.
        var setting = provider.ReadCodingSetting(scanTool, network.Channel, coding);
        // The customisation screen's item offers the coding's settings; "Off" is picked and written.
        var (dialogs, errors) = (Answers.Of<WelmeBex.AppCore.Services.IDialogService>(), Answers.Of<WelmeBex.AppCore.Services.IErrorService>());
        var item = new WelmeBex.Mvvm.ViewModels.Customize.CustomizeItem(coding, () => { }, dialogs, errors);
        // The index is found by name, so the answer points at "Off" whatever order the settings
        // are held in.
        Answers.For(dialogs).Results["DisplaySingleOptionSelector"] = new WelmeBex.Mvvm.Core.Primitives.SingleOptionItem("Off", Array.FindIndex(coding.Settings, s => s.Name == "Off"));
        await item.SelectSettingCommand.ExecuteAsync(null);
        // "Off" differs from the active "On", so the item counts as changed.
        Assert.True(item.IsSettingChangedFromActiveValue);
        var write = provider.WriteCodingSetting(scanTool, network.Channel, coding, item.SelectedSetting);
        // A failed write sets the item's ErrorMessage and posts one error, the "Post" call checked
        // below.
        item.SetWriteCodingResult(write);
        Assert.Equal("Error! unit rejected because The module refused the new setting.", item.ErrorMessage);
        Assert.Equal("Post", Assert.Single(Answers.For(errors).Calls).Name);

        Assert.Equal(("Daytime running lights", "Lights"), (coding.Name, coding.Category));
        // The simulated MIL status 00 07 E5 00 holds 7 in bits 0 to 2 of its second byte.
        Assert.Equal("On", setting.Name);
        // The emulated vehicle takes no writes (service 2E), so the setting stays.
        Assert.False(write.Succeeded);
        // A refused write keeps the same setting instance as both the previous and the active
        // setting.
        Assert.Same(setting, write.PreviousSetting);
        Assert.Same(setting, coding.ActiveSetting);
    }

    [Fact]
    public async Task CustomisationListsTheCodingsWritesAPickedSettingAndShowsTheModulesRefusal()
    {
        StoreAccount.PayableProductIds.Add(ToyotaProduct);
        var (scanTool, manager) = await ConnectAsync();
        manager.LoadDiagnostic(2015, "Toyota", "Prius", null, null);
        var (diagnostics, errors, navigation) = (Answers.Of<IEnhancedDiagnosticService>(), Answers.Of<IErrorService>(), Answers.Of<INavigationService>());
        // Answers keys a property by its getter name, so the customisation view model sees the
        // real manager.
        Answers.For(diagnostics).Results["get_Manager"] = manager;
        Answers.For(navigation).Results["get_Customize"] = Answers.Of<ICustomizeNavigation>();
        var vehicles = new VehicleManagementService(Answers.Of<IDialogService>(), navigation, Answers.Of<IInAppPurchaseService>(), scanTool, enhancedDiagnosticService: diagnostics);
        // The vehicle store is kept under the test's temporary folder, so Dispose removes it.
        await vehicles.InitializeAsync(folder, null);
        // The active vehicle must match a 2015 Prius row for the codings to load.
        await vehicles.SetActiveVehicle(vehicles.AddNewVehicle(null, 2015, "Toyota", "Prius", null));
        var customize = new CustomizeViewModel(scanTool, Answers.Of<IDialogService>(), errors, new InlineMainThread(), vehicles, navigation);

        await customize.OnPageAppearingAsync();
        // Polls every 50 ms until the appearing work clears IsInProgress; there is no timeout.
        while (customize.IsInProgress)
        {
            await Task.Delay(50);
        }
        // The test has no main thread to bring the appearing refresh back to: a refresh run alone lists the codings.
        await customize.RefreshCommand.ExecuteAsync(null);
        // One group holds one entry, named after the category, whose items are the two settings in
        // insert order.
        var coding = Assert.Single(Assert.Single(customize.Groups));
        Assert.Equal("Lights", coding.Name);
        Assert.Equal(["On", "Off"], coding.Select(item => item.Value));
        customize.SelectedItem = coding[1];
        // Clearing the picked setting leaves nothing to apply, so ApplyCommand is disabled.
        customize.ClearCommand.Execute(null);
        Assert.False(customize.ApplyCommand.CanExecute(null));
        customize.SelectedItem = coding[0];
        // Applying sends the write; the emulated module refuses it and the view model posts a
        // ScanToolException.
        await customize.ApplyCommand.ExecuteAsync(null);
        await customize.DisplayHistoryCommand.ExecuteAsync(null);

        // The emulated vehicle refuses the write, so the history holds none.
        Assert.Equal("Daytime running lights: The module refused the new setting.", Answers.For(errors).Calls.Select(c => c.Args[0]).OfType<WelmeBex.AppCore.Exceptions.ScanToolException>().Single().Message);
        Assert.False(customize.ApplyCommand.CanExecute(null));
        // A refused write records nothing, so the history view model starts empty.
        Assert.Empty(new CustomizeHistoryViewModel(vehicles, errors).Items);
        // A row inserted directly shows that the history groups by Module and keeps both the
        // previous and the new setting.
        vehicles.Insert([new WelmeBex.Utilities.VehicleManagement.VehicleEnhancedCodingHistoryItem { Module = "Body", Name = "Daytime running lights", PreviousSetting = "On", NewSetting = "Off" }]);
        var written = Assert.Single(Assert.Single(new CustomizeHistoryViewModel(vehicles, errors).Items));
        Assert.Equal(("Body", "On", "Off"), (written.GroupName, written.PreviousSetting, written.NewSetting));
    }

    /// <summary>
    /// Past the package gate (the add-on bought), clearing the body codes warns with the modules
    /// listed and stops at the licence server's refusal, which is shown.
    /// </summary>
    [Fact]
    public async Task ClearingTheBodyCodesOfALicensedVehicleWarnsAndIsRefusedByTheLicenceServer()
    {
        StoreAccount.PayableProductIds.Add(Product);
        var (scanTool, manager) = await ConnectAsync();
        manager.LoadDiagnostic(2015, "Mitsubishi", "Outlander", null, null);
        var (dialogs, errors) = (Answers.Of<IDialogService>(), Answers.Of<IErrorService>());
        // Uses the real purchase service from ConnectAsync, so the licence check behind the clear
        // is reached.
        var vehicles = new VehicleManagementService(dialogs, Answers.Of<INavigationService>(), purchases);
        await vehicles.InitializeAsync(folder, null);
        await vehicles.SetActiveVehicle(vehicles.AddNewVehicle(null, 2015, "Mitsubishi", "Outlander", null));
        // The navigation service resolves the vehicle store and dialogs from this small provider.
        var navigation = new OBDFusion.Services.NavigationService(new ServiceCollection().AddSingleton<IVehicleManagementService>(vehicles).AddSingleton(dialogs).BuildServiceProvider());
        var viewer = new WelmeBex.Mvvm.ViewModels.Enhanced.EnhancedFeatureViewerViewModel(scanTool, vehicles, dialogs, navigation, errors);
        viewer.Initialize(manager.Diagnostic);

        await viewer.ClearSelectedFeaturesCommand.ExecuteAsync(null);

        // The warning alert is the only dialog call, so no selector is shown before the clear.
        var warning = Assert.Single(Answers.For(dialogs).Calls);
        Assert.Equal(nameof(IDialogService.DisplayAlertAsync), warning.Name);
        // Each module is listed on its own " - " line, both database modules in document order.
        Assert.Contains(" - Engine control module" + Environment.NewLine + " - Transmission control module", (string)warning.Args[1]!);
        // The licence server's refusal reaches the error service once, as an
        // UnauthorizedAccessException.
        Assert.IsType<UnauthorizedAccessException>(Assert.Single(Answers.For(errors).Calls).Args[0]);
    }

    [Fact]
    public async Task VehicleEditorChoosesAndInitialisesALicensedVehiclesEnhancedNetworkAndOpensItsViewer()
    {
        StoreAccount.PayableProductIds.Add(ToyotaProduct);
        var (scanTool, manager) = await ConnectAsync();
        // The local purchases shadows the field, so this test's VehicleManagementService gets the
        // Answers object and not the real purchase service.
        var (diagnostics, dialogs, navigation, viewers, purchases) = (Answers.Of<IEnhancedDiagnosticService>(), Answers.Of<IDialogService>(), Answers.Of<INavigationService>(), Answers.Of<IVehicleEditorNavigation>(), Answers.Of<IInAppPurchaseService>());
        Answers.For(diagnostics).Results["get_Manager"] = manager;
        // Computed on each call, so the answer turns true once the editor has loaded a diagnostic.
        Answers.For(diagnostics).Results[nameof(IEnhancedDiagnosticService.AreEnhancedDiagnosticsLoaded)] = (Func<object?[], object?>)(_ => manager.Diagnostic != null);
        Answers.For(navigation).Results["get_" + nameof(INavigationService.VehicleEditor)] = viewers;
        // An empty licence list leaves the editor no per-feature licence data to show.
        Answers.For(purchases).Results[nameof(IInAppPurchaseService.GetLicenseFeatureInformation)] = new List<LicenseFeatureInformation>();
        Answers.For(dialogs).Results[nameof(IDialogService.DisplayYesNoAlert)] = true;
        // Each single-option prompt picks the first option, which is the only network here.
        Answers.For(dialogs).Results[nameof(IDialogService.DisplaySingleOptionSelector)] = (Func<object?[], object?>)(args => ((IEnumerable<WelmeBex.Mvvm.Core.Primitives.SingleOptionItem>)args[1]!).First());
        var vehicles = new VehicleManagementService(dialogs, navigation, purchases, scanTool, enhancedDiagnosticService: diagnostics);
        await vehicles.InitializeAsync(folder, null);
        await vehicles.SetActiveVehicle(vehicles.AddNewVehicle(null, 2015, "Toyota", "Prius", null));
        var editor = new WelmeBex.Mvvm.ViewModels.Settings.VehicleEditorViewModel(vehicles, scanTool, new WelmeBex.Utilities.Settings.Preferences(), null!, diagnostics, Answers.Of<IErrorService>(),
            dialogs, navigation, new InlineMainThread(), null!, Answers.Of<IClipboardService>());
        await editor.OnPageAppearingAsync();

        // The three commands run in order: load and list the networks, pick one, then open the
        // features of the picked network.
        await editor.displayEnhancedNetworksCommand.ExecuteAsync(null);
        await editor.selectEnhancedNetworkCommand.ExecuteAsync(null);
        await editor.displayEnhancedFeaturesCommand.ExecuteAsync(null);

        var network = Assert.Single(manager.Diagnostic.Networks);
        Assert.Same(network, scanTool.GetSelectedEnhancedNetwork());
        // A Channel shows that picking the network also initialised it on the scan tool.
        Assert.NotNull(network.Channel);
        Assert.Same(network, vehicles.ActiveVehicle.EnhancedNetworkInfo);
        // The editor shows the picked network by its grouping code.
        Assert.Equal(network.GroupingCode, editor.EnhancedNetwork);
        // Enhanced Features offers the enhanced networks first; their viewer opens on the diagnostic.
        var viewer = Assert.Single(Answers.For(viewers).Calls);
        // Args[1] is the diagnostic that the viewer is opened on.
        Assert.Equal((nameof(IVehicleEditorNavigation.OpenEnhancedNetworkViewerAsync), manager.Diagnostic), (viewer.Name, viewer.Args[1]));
    }

    [Fact]
    public void ManufacturerDatabaseIsReadOnlyWithItsKeyAndWhenNotOlderThanTheSoftware()
    {
        // This is the content copy written by the constructor; this test never calls ConnectAsync.
        string path = Path.Combine(folder, "content", Product, "Mitsubishi", "Mitsubishi.db");
        using (var plain = new SQLiteConnection(path))
        {
            // Without the key, even reading the schema fails, which shows that the whole file is
            // encrypted.
            Assert.Throws<SQLiteException>(() => plain.ExecuteScalar<int>("SELECT count(*) FROM sqlite_master"));
        }

        string older = Path.Combine(folder, "older.db");
        CreateDatabase(older, majorVersion: 3);
        // The provider gets the version 3 database, the only year 2015 and the first product; the
        // null arguments are not reached by OpenDatabase here.
        var provider = new WelmeBex.OBD2.Enhanced.Mitsubishi.MitsubishiEnhancedDiagnosticProvider(new MitsubishiDatabase(older), null, null, new[] { 2015 }, Product);

        // A major version older than the software's is refused, and the exception asks for a
        // database update rather than a software update.
        var refusal = Assert.Throws<IncompatibleDiagnosticDatabaseVersionException>(provider.OpenDatabase);
        Assert.True(refusal.DiagnosticDatabaseUpdateNeeded);
        using var current = new MitsubishiDatabase(path);
        // The version 4 file opens with the key and passes the compatibility check.
        current.Open();
        Assert.True(current.IsDatabaseCompatible);
    }

    [Fact]
    public void ParameterConvertersReadMaskedSignedBitsAndMatchStates()
    {
        // Bits 4 to 11 of 0x0FF0 masked from 0xABF0: 0xBF, negative as an 8-bit two's complement.
        Assert.Equal(-65, WelmeBex.Enhanced.Common.Utilities.RawValue.ReadMasked(new byte[] { 0x00, 0xAB, 0xF0 }, 1, 2, new byte[] { 0x0F, 0xF0 }, 4, true));
        // Three ways to match: value 1 matches exactly, and value 10 opens a span that 12 falls
        // into. The NoMatch state, which has no value, catches a value such as 5 that matches
        // neither.
        var states = new[]
        {
            new WelmeBex.Enhanced.Nissan.Tables.ParameterState { Value = 1, ValueType = WelmeBex.Enhanced.Nissan.Tables.ParameterStateValueType.ExactMatch, Display = "ON" },
            new WelmeBex.Enhanced.Nissan.Tables.ParameterState { Value = 10, ValueType = WelmeBex.Enhanced.Nissan.Tables.ParameterStateValueType.Span, Display = "HIGH" },
            new WelmeBex.Enhanced.Nissan.Tables.ParameterState { ValueType = WelmeBex.Enhanced.Nissan.Tables.ParameterStateValueType.NoMatch, Display = "UNKNOWN" }
        };
        // A one-byte enum parameter, so each test byte is matched against the states unscaled.
        var converter = new WelmeBex.Enhanced.Nissan.Utilities.ParameterConverter(new WelmeBex.Enhanced.Nissan.Tables.Parameter { Size = 1, DataType = WelmeBex.Enhanced.Nissan.Tables.NissanDataType.Enum, States = states });

        Assert.Equal("ON", converter.Convert(new byte[] { 1 }).StateDisplay);
        Assert.Equal("HIGH", converter.Convert(new byte[] { 12 }).StateDisplay);
        Assert.Equal("UNKNOWN", converter.Convert(new byte[] { 5 }).StateDisplay);
    }

    [Fact]
    public void FcaEngineModulesAreTheEngineUnitsAndNotTheGearbox()
    {
        // The gas, diesel and hybrid engine units that listings group with the engine (GPCM).
        foreach (string acronym in new[] { "GPCM", "HFM", "CMFA", "BPC2" })
        {
            // The acronym is passed as the assertion message, so a failure names the unit that was
            // misread.
            Assert.True(new WelmeBex.Enhanced.FCA.Tables.Module { EcuAcronym = acronym }.IsEngineModule, acronym);
        }

        // This acronym falls outside the engine group, so IsEngineModule must be false.
        Assert.False(new WelmeBex.Enhanced.FCA.Tables.Module { EcuAcronym = "EGS" }.IsEngineModule);
    }
}
