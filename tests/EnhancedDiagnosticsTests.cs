using System.IO.Compression;
using System.Reflection;
using Plugin.InAppBilling;
using SQLite;
using WelmeBex.Core.Logging;
using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.Enhanced.Mitsubishi.Database;
using WelmeBex.Enhanced.Mitsubishi.Tables;
using WelmeBex.InAppPurchasing;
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
    private const string Product = "com.welmebex.diagnostics.enhanced.mitsubishi.2015";

    private readonly string folder = Directory.CreateTempSubdirectory("enhanced").FullName;
    private readonly FeatureDownloadServer.FeatureDownloadServer server;

    public EnhancedDiagnosticsTests()
    {
        // The add-on: its feature files, and the manifest and database of the diagnostics.
        string content = Directory.CreateDirectory(Path.Combine(folder, "content", "mitsubishi")).FullName;
        File.WriteAllText(Path.Combine(content, "welmebex_enhanced_diagnostic_service_manifest.xml"),
            $"<Manifest><Version>4.0</Version><FeatureIdentifier>{Product}</FeatureIdentifier><Manufacturer>Mitsubishi</Manufacturer>" +
            "<VehicleYears><Year>2015</Year></VehicleYears><DatabaseFileName>mitsubishi.db</DatabaseFileName>" +
            "<DatabaseDirectoryRelativePath>mitsubishi</DatabaseDirectoryRelativePath></Manifest>");
        CreateDatabase(Path.Combine(content, "mitsubishi.db"));
        File.WriteAllText(Path.Combine(folder, "content", Product + ".feature"), "mitsubishi");
        File.WriteAllText(Path.Combine(folder, "content", Product + ".feature.contentversion"), "1.0");
        string serverFolder = Directory.CreateDirectory(Path.Combine(folder, "server", Product)).FullName;
        ZipFile.CreateFromDirectory(Path.Combine(folder, "content"), Path.Combine(serverFolder, "1.0.zip"));
        server = new FeatureDownloadServer.FeatureDownloadServer(Path.Combine(folder, "server"));
        Shared.BaseAddress = server.BaseAddress;
    }

    public void Dispose()
    {
        lock (StoreAccount.Purchases)
        {
            StoreAccount.PayableProductIds.Clear();
            StoreAccount.Purchases.Clear();
        }
        server.Dispose();
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// The tables the Mitsubishi data classes declare, keyed with the key the Mitsubishi database
    /// opens them with: one 2015 Outlander whose engine module (7E0, answering from 7E8, UDS on
    /// CAN) reads its module voltage by DID F442 in millivolts.
    /// </summary>
    private static void CreateDatabase(string path, int majorVersion = 4)
    {
        var key = (string)typeof(MitsubishiDatabase).GetProperty("Key", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        using var db = new SQLiteConnection(path);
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
        db.Insert(new DatabaseVersion { Major = majorVersion, Minor = 33 });
        db.Insert(new VehicleModel { Id = 1, Name = "Outlander" });
        db.Insert(new Vehicle { Id = 1, Year = 2015, ModelId = 1 });
        db.Insert(new DataDocument { Id = 1, Name = "ENGINE", HardwareProtocol = MitsubishiHardwareProtocol.HSCAN_11, EnhancedApplicationProtocol = MitsubishiApplicationProtocol.UDS });
        db.Insert(new DataDocumentModule { Id = 1, DataDocumentId = 1, ToolToEcuAddress = 0x7E0, EcuToToolAddress = 0x7E8 });
        db.Insert(new ModuleMetaData { Id = 1, Name = "Engine control module", Description = "Engine" });
        db.Insert(new VehicleDataDocument { Id = 1, VehicleId = 1, VehicleFeature = "4B12", DtcType = "ENGINE", DataDocumentId = 1, ModuleMetaDataId = 1 });
        db.Insert(new ParameterMetaData { Id = 1, Name = "Module voltage" });
        db.Insert(new Parameter { Id = 1, DocumentId = 1, ParameterMetaDataId = 1, Mode = 0x22, Address = 0xF442, Size = 2, ScaleFactor = 0.001, UnitType = MitsubishiUnitType.Volts, UniqueId = "MMC-F442" });
    }

    private async Task<(ScanTool ScanTool, EnhancedDiagnosticManager Manager)> ConnectAsync()
    {
        var folders = new InAppPurchasingTests.AppFolders(Path.Combine(folder, "app"));
        var purchases = new InAppPurchaseService(new ScanTool(), new InAppPurchasingTests.MessageLog(), folders, new InAppPurchasingTests.AppInformation(), null);
        await purchases.InitializeAsync();
        var category = (await purchases.GetCategoriesAsync()).Single(c => c.Products.Any(p => p.ProductIdentifier == Product));
        await purchases.LoadCategoryProductsAsync(category);
        var downloaded = new TaskCompletionSource();
        purchases.HasActiveDownloadsChanged += (_, _) => downloaded.TrySetResult();
        if ((await purchases.PurchaseProductAsync(category.Products.Single(p => p.ProductIdentifier == Product))).IsPurchaseCompleted)
        {
            await downloaded.Task.WaitAsync(TimeSpan.FromSeconds(30));
        }
        else
        {
            // Unbought, the data stand as if left on the device.
            ZipFile.ExtractToDirectory(Path.Combine(folder, "server", Product, "1.0.zip"), Path.Combine(folders.AppDataDirectory, "AddOns", "Content"), true);
        }

        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        var manager = new EnhancedDiagnosticManager(scanTool, purchases, folders);
        manager.LoadLicensedDiagnosticProviders(null);
        return (scanTool, manager);
    }

    [Fact]
    public async Task UnpaidStoreRefusesTheManufacturerDiagnosticsAsNotLicensed()
    {
        var (_, manager) = await ConnectAsync();

        var refusal = Assert.Throws<ConnectionFailureException>(() => manager.LoadDiagnostic(2015, "Mitsubishi", "Outlander", null, null));

        Assert.Equal(ConnectionFailureReason.NotLicensedForThisFeature, refusal.Reason);
        Assert.Null(manager.Diagnostic);
    }

    [Fact]
    public async Task PaidStoreReadsAManufacturerParameterOverTheEmulatedAdapter()
    {
        StoreAccount.PayableProductIds.Add(Product);
        var (scanTool, manager) = await ConnectAsync();

        manager.LoadDiagnostic(2015, "Mitsubishi", "Outlander", null, null);
        var network = Assert.Single(manager.Diagnostic.Networks);
        var pid = Assert.Single(manager.Diagnostic.Parameters);
        var result = network.ReadParameter(scanTool, pid);

        Assert.Equal("Module voltage", pid.Name);
        Assert.Equal("Engine control module", Assert.Single(manager.Diagnostic.Modules).Name);
        // The simulated module voltage swings between 12000 and 16000 mV.
        Assert.InRange(Assert.IsType<PIDResponse>(Assert.Single(result)).ValueMetric, 12, 16);
        Assert.True(manager.CloseDiagnostic());
    }

    [Fact]
    public void ManufacturerDatabaseIsReadOnlyWithItsKeyAndWhenNotOlderThanTheSoftware()
    {
        string path = Path.Combine(folder, "content", "mitsubishi", "mitsubishi.db");
        using (var plain = new SQLiteConnection(path))
        {
            Assert.Throws<SQLiteException>(() => plain.ExecuteScalar<int>("SELECT count(*) FROM sqlite_master"));
        }

        string older = Path.Combine(folder, "older.db");
        CreateDatabase(older, majorVersion: 3);
        var provider = new WelmeBex.OBD2.Enhanced.Mitsubishi.MitsubishiEnhancedDiagnosticProvider(new MitsubishiDatabase(older), null, null, new[] { 2015 }, Product);

        var refusal = Assert.Throws<IncompatibleDiagnosticDatabaseVersionException>(provider.OpenDatabase);
        Assert.True(refusal.DiagnosticDatabaseUpdateNeeded);
        using var current = new MitsubishiDatabase(path);
        current.Open();
        Assert.True(current.IsDatabaseCompatible);
    }

    [Fact]
    public void ParameterConvertersReadMaskedSignedBitsAndMatchStates()
    {
        // Bits 4 to 11 of 0x0FF0 masked from 0xABF0: 0xBF, negative as an 8-bit two's complement.
        Assert.Equal(-65, WelmeBex.Enhanced.Common.Utilities.RawValue.ReadMasked(new byte[] { 0x00, 0xAB, 0xF0 }, 1, 2, new byte[] { 0x0F, 0xF0 }, 4, true));
        var states = new[]
        {
            new WelmeBex.Enhanced.Nissan.Tables.ParameterState { Value = 1, ValueType = WelmeBex.Enhanced.Nissan.Tables.ParameterStateValueType.ExactMatch, Display = "ON" },
            new WelmeBex.Enhanced.Nissan.Tables.ParameterState { Value = 10, ValueType = WelmeBex.Enhanced.Nissan.Tables.ParameterStateValueType.Span, Display = "HIGH" },
            new WelmeBex.Enhanced.Nissan.Tables.ParameterState { ValueType = WelmeBex.Enhanced.Nissan.Tables.ParameterStateValueType.NoMatch, Display = "UNKNOWN" }
        };
        var converter = new WelmeBex.Enhanced.Nissan.Utilities.ParameterConverter(new WelmeBex.Enhanced.Nissan.Tables.Parameter { Size = 1, DataType = WelmeBex.Enhanced.Nissan.Tables.NissanDataType.Enum, States = states });

        Assert.Equal("ON", converter.Convert(new byte[] { 1 }).StateDisplay);
        Assert.Equal("HIGH", converter.Convert(new byte[] { 12 }).StateDisplay);
        Assert.Equal("UNKNOWN", converter.Convert(new byte[] { 5 }).StateDisplay);
    }
}
