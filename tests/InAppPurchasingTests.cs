/*
 * Runs the app's in-app purchase service against a local download server. The constructor fills
 * the server's temporary folder with one Ford 2015 add-on at content version 1.2, zipped as the
 * feature file plus a file holding that version. Each test builds the service on an app-data
 * folder beside the server's, loads the add-on's category and buys it. The purchase completes only
 * when the test has put the product id into StoreAccount's payable ids, which Dispose clears along
 * with the purchases. A second service built on the same app folder sees what the first one
 * installed, and the update check at the end depends on that.
 */
using System.IO.Compression;
using Plugin.InAppBilling;
using WelmeBex.Core.Logging;
using WelmeBex.InAppPurchasing;
using WelmeBex.OBD2;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;
using WelmeBex.WebServices;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// Lists, buys and downloads add-ons through the app's purchase service, with the billing
/// stand-in and the download server stand-in on 127.0.0.1.
/// </summary>
[Collection(nameof(StoreAccount))]
public class InAppPurchasingTests : IDisposable
{
    /// <summary>
    /// The same id names the server's product folder, prefixes the zip's entry names and is looked
    /// up among the store's products, so these must stay equal.
    /// </summary>
    private const string FordProduct = "com.welmebex.diagnostics.enhanced.ford.2015";

    /// <summary>
    /// CreateTempSubdirectory gives each class instance a new folder, and xUnit builds one instance
    /// per test, so each test starts with its own server files and app data.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory("inapp").FullName;
    private readonly FeatureDownloadServer.FeatureDownloadServer server;

    public InAppPurchasingTests()
    {
        // The server offers version 1.2 of the Ford 2015 add-on.
        string featureFolder = Directory.CreateDirectory(Path.Combine(folder, "server", FordProduct)).FullName;
        // The zip's file name is the version the server offers, here 1.2. Its entries hold the
        // feature content and the version string that the installed add-on later reports as 1.2 in
        // its license information.
        using (ZipArchive zip = ZipFile.Open(Path.Combine(featureFolder, "1.2.zip"), ZipArchiveMode.Create))
        {
            using (var writer = new StreamWriter(zip.CreateEntry(FordProduct + ".feature").Open()))
            {
                writer.Write("enhanced diagnostic tables");
            }
            using (var writer = new StreamWriter(zip.CreateEntry(FordProduct + ".feature.contentversion").Open()))
            {
                writer.Write("1.2");
            }
        }
        // The base address goes into Shared before any service is built, so every service made by
        // CreateServiceAsync downloads from this instance's server.
        server = new FeatureDownloadServer.FeatureDownloadServer(Path.Combine(folder, "server"));
        Shared.BaseAddress = server.BaseAddress;
    }

    public void Dispose()
    {
        // PayableProductIds and Purchases are static and shared across tests, so both are cleared
        // under the Purchases lock and the next test starts with nothing payable and nothing
        // bought. The server is disposed before the folder it serves is deleted.
        lock (StoreAccount.Purchases)
        {
            StoreAccount.PayableProductIds.Clear();
            StoreAccount.Purchases.Clear();
        }
        server.Dispose();
        Directory.Delete(folder, true);
    }

    private async Task<InAppPurchaseService> CreateServiceAsync()
    {
        // Each call builds a new service with its own scan tool and log but always on the same app
        // folder, so content installed by one service is found by a later one.
        var service = new InAppPurchaseService(new ScanTool(), new MessageLog(), new AppFolders(Path.Combine(folder, "app")), new AppInformation(), null);
        // InitializeAsync completes before the service is handed out, and the tests query
        // categories and purchases only after it.
        await service.InitializeAsync();
        return service;
    }

    private static async Task<InAppProductViewModel> LoadProductAsync(InAppPurchaseService service, string productIdentifier)
    {
        // The category is found by the product ids it lists before loading, then loaded so those
        // products get their store details. Single throws if no category or more than one holds
        // the id, and again if the loaded list holds it twice.
        InAppProductCategoryViewModel category = (await service.GetCategoriesAsync()).Single(c => c.Products.Any(p => p.ProductIdentifier == productIdentifier));
        await service.LoadCategoryProductsAsync(category);
        return category.Products.Single(p => p.ProductIdentifier == productIdentifier);
    }

    [Fact]
    public async Task UnpaidStoreListsEveryProductUnpurchasedAndAPurchaseLeavesTheFeatureLocked()
    {
        InAppPurchaseService service = await CreateServiceAsync();

        // Nothing is payable in this test, so every loaded category must list products that are
        // set up and none that was bought.
        foreach (InAppProductCategoryViewModel category in await service.GetCategoriesAsync())
        {
            await service.LoadCategoryProductsAsync(category);
            Assert.NotEmpty(category.Products);
            Assert.All(category.Products, product =>
            {
                Assert.True(product.IsProductSet);
                Assert.False(product.WasPurchased);
            });
        }
        InAppProductViewModel ford = await LoadProductAsync(service, FordProduct);
        // 1.2 is the only zip on the server here, so it is the content version offered for
        // download.
        Assert.Equal("1.2", ford.DownloadContentVersion);

        // The product id is not among the payable ids, so the purchase does not complete. Nothing
        // is bought, no download starts, and neither the feature license nor the Ford 2015
        // diagnostics are granted.
        PurchaseProductResult result = await service.PurchaseProductAsync(ford);

        Assert.False(result.IsPurchaseCompleted);
        Assert.False(ford.WasPurchased);
        Assert.False(service.HasActiveDownloads);
        Assert.False(service.GetLicensedFeatureAttributes(FordProduct).IsLicensed);
        Assert.False(service.WereEnhancedDiagnosticsObtainedForYearAndMake(2015, "Ford"));
        Assert.Empty(service.GetLicenseFeatureInformation());
    }

    [Fact]
    public async Task PaidPurchaseDownloadsTheFeatureFromTheServerAndUnlocksIt()
    {
        // Making the product payable before the service is built lets PurchaseProductAsync
        // complete and start the content download.
        StoreAccount.PayableProductIds.Add(FordProduct);
        InAppPurchaseService service = await CreateServiceAsync();
        InAppProductViewModel ford = await LoadProductAsync(service, FordProduct);
        // The wait ends on the first raise of HasActiveDownloadsChanged, because TrySetResult
        // ignores later raises. A failed download is kept in downloadError so that the test can
        // assert no failure occurred.
        var downloadsChanged = new TaskCompletionSource();
        Exception downloadError = null;
        service.ProductContentDownloadFailed += (_, e) => downloadError = e.Error;
        service.HasActiveDownloadsChanged += (_, _) => downloadsChanged.TrySetResult();

        PurchaseProductResult result = await service.PurchaseProductAsync(ford);
        // A TimeoutException fails the test if the download state does not change within 30
        // seconds.
        await downloadsChanged.Task.WaitAsync(TimeSpan.FromSeconds(30));

        Assert.Null(downloadError);
        Assert.True(result.IsPurchaseCompleted);
        Assert.True(ford.WasPurchased);
        Assert.True(ford.WasPurchasedButDoesNotRequireDownloadOrUpdate);
        Assert.True(service.GetLicensedFeatureAttributes(FordProduct).IsLicensed);
        // The Ford 2015 add-on is expected to cover Lincoln 2015 as well, while the model year
        // must match exactly: 2016 Ford stays unlicensed.
        Assert.True(service.WereEnhancedDiagnosticsObtainedForYearAndMake(2015, "Lincoln"));
        Assert.False(service.WereEnhancedDiagnosticsObtainedForYearAndMake(2016, "Ford"));
        // The one bought add-on must yield exactly one license entry, downloaded at version 1.2.
        LicenseFeatureInformation information = Assert.Single(service.GetLicenseFeatureInformation());
        Assert.True(information.Downloaded);
        Assert.Equal("1.2", information.Version);

        // Once the server offers 1.3, the bought product shows an update.
        File.Copy(Path.Combine(folder, "server", FordProduct, "1.2.zip"), Path.Combine(folder, "server", FordProduct, "1.3.zip"));
        // This service reads the installed content as its current version, 1.2, while the server's
        // folder now also holds 1.3. The product must therefore report new content rather than
        // being up to date.
        InAppProductViewModel restarted = await LoadProductAsync(await CreateServiceAsync(), FordProduct);
        Assert.Equal("1.2", restarted.CurrentContentVersion);
        Assert.True(restarted.WasPurchasedAndNewContentDownloadIsAvailable);
        Assert.False(restarted.WasPurchasedButDoesNotRequireDownloadOrUpdate);
    }

    internal sealed class AppFolders(string appDataDirectory) : BaseDirectoryService
    {
        /// <summary>
        /// Only the app-data directory is overridden, and it points inside the test's folder.
        /// </summary>
        public override string AppDataDirectory => appDataDirectory;
    }

    internal sealed class AppInformation : IAppInformationService
    {
        public string AppName => "WelmeBex";
        public string Version => "1.0";
        public string PackageName => "WelmeBex";
        public string PlatformName => "Linux";
        public string Company => "WelmeBex";
        public string MAUIBuild => "1";
        public string Copyright => "";
        public Version AppVersion => new(1, 0);
        public bool IsUserInterfaceBusy => false;
        /// <summary>
        /// The dialog, prompt and sharing members throw NotSupportedException, so any prompt raised
        /// during a purchase fails the test.
        /// </summary>
        public Task DisplayErrorAsync(string message, string? reason) => throw new NotSupportedException();
        public Task<bool> PromptYesNoAsync(string caption, string? prompt = null) => throw new NotSupportedException();
        public Task DisplayInformationAsync(string message) => throw new NotSupportedException();
        public Task<WelmeBex.Mvvm.Dialogs.DialogResult?> DisplayDiagnosticReportAsync(WelmeBex.Utilities.OBD2.IDiagnosticReportView view) => throw new NotSupportedException();
        public Task<T?> PromptEnumerableValuePickerAsync<T>(string prompt, IEnumerable<T> options) where T : class => throw new NotSupportedException();
        public Task ShareAsHtmlAsync(string subject, string title, string image, byte[] content, object? criteria, bool waitCursor) => throw new NotSupportedException();
    }

    internal sealed class MessageLog : IMessageLogService
    {
        /// <summary>
        /// Every logging member discards its input.
        /// </summary>
        public void WriteMessage(string message) { }
        public void WriteException(string message, Exception exception) { }
        public void LogMessage(string tag, string message) { }
        public void Post(LogLevel level, string tag, string message) { }
        public void Write(string message) { }
        public void Error(Exception exception, object sender) { }
    }
}
