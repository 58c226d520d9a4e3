/*
 * Connects the store's purchases, read through CrossInAppBilling, with the feature content
 * versions fetched from the web services. The dictionary of purchases by product ID starts as null
 * and is filled by ReloadPurchasesAsync or by a purchase. Every read and write of it locks
 * purchasesSyncLock. A feature counts as licensed only when three things hold: its purchase is in
 * the Purchased state, its verification has not failed, and its content exists on the device.
 * InitializeAsync must run first: it initialises the base service and loads the stored content
 * information before reading purchases.
 */
using System.Collections.ObjectModel;
using Plugin.InAppBilling;
using WelmeBex.Core.Logging;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.Resources.General;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.Vehicles.Database;

namespace WelmeBex.InAppPurchasing;

/// <summary>
/// The purchase service of the app: the store's products and purchases come through
/// Plugin.InAppBilling, the purchased features' content from our web services.
/// </summary>
public partial class InAppPurchaseService : InAppPurchaseBaseService, IEnhancedDiagnosticLicenseVerifier
{
    /// <summary>
    /// Holds the content version of each feature as reported by the web services;
    /// DownloadContentVersionsForProductIdsAsync fills it.
    /// </summary>
    private readonly ProductContentVersionManager contentVersions = new();
    /// <summary>
    /// Guards both the dictionary reference and its contents, including when a new dictionary
    /// replaces the old one.
    /// </summary>
    private readonly object purchasesSyncLock = new();
    /// <summary>
    /// Null until purchases have been read. After that it holds one purchase per product ID.
    /// </summary>
    private Dictionary<string, InAppBillingPurchase> purchasesByProductIdentifier;

    public InAppPurchaseService(ScanTool scanTool, IMessageLogService messageLogService, IDirectoryService directoryService,
                                IAppInformationService appInformationService, IVehicleMakeDatabaseHelper vehicleMakeDatabaseProvider)
        : base(scanTool, messageLogService, directoryService, appInformationService, vehicleMakeDatabaseProvider)
    {
    }

    public event EventHandler<VerifyingPurchasesEventArgs> VerifyingPurchases;

    /// <summary>
    /// True until the store's purchases have been read
    /// </summary>
    public bool IsPurchaseRefreshRequired => purchasesByProductIdentifier is null;

    /// <summary>
    /// Product content information is loaded from file before purchases are read, so the content
    /// checks can answer by the time VerifyingPurchases is raised.
    /// </summary>
    public async Task InitializeAsync()
    {
        Initialize();
        FileUtilities.LoadProductContentInformationFromFile();
        await ReloadPurchasesAsync();
    }

    public Task<ReadOnlyCollection<InAppProductCategoryViewModel>> GetCategoriesAsync() => GetProductCategoryViewModelsAsync();

    public Task LoadCategoryProductsAsync(InAppProductCategoryViewModel categoryModel, CancellationToken cancellationToken = default)
        => QueryInventoryForCategoryAsync(categoryModel, cancellationToken);

    /// <summary>
    /// Reads the store's purchases again; the products bought are announced while they are checked.
    /// </summary>
    public async Task ReloadPurchasesAsync()
    {
        await CrossInAppBilling.Current.ConnectAsync();
        List<InAppBillingPurchase> purchases = (await CrossInAppBilling.Current.GetPurchasesAsync(ItemType.InAppPurchase)).ToList();
        // The event carries every product ID the store returned, including repeated and pending
        // ones, and it is raised before the dictionary is replaced.
        VerifyingPurchases?.Invoke(this, new VerifyingPurchasesEventArgs(purchases.Select(purchase => purchase.ProductId).ToList()));
        lock (purchasesSyncLock)
        {
            // Keeps the newest purchase per product: for two purchases of one ID, dated earlier
            // and later, the later one stays. The whole dictionary is replaced, so an entry added
            // by PurchaseProductFromStoreAsync that the store no longer returns is dropped.
            purchasesByProductIdentifier = purchases.GroupBy(purchase => purchase.ProductId)
                                                    .ToDictionary(group => group.Key, group => group.OrderByDescending(purchase => purchase.TransactionDateUtc).First());
        }
    }

    /// <summary>
    /// Reads the purchases again and downloads the content of those bought and not on the device.
    /// </summary>
    public async Task RestorePurchasesAsync()
    {
        await ReloadPurchasesAsync();
        // Only purchases in the Purchased state count, so pending payments are not downloaded.
        foreach (string productIdentifier in GetPurchasedProductIdentifiers().Where(productIdentifier => !DoesContentExistForProduct(productIdentifier)))
        {
            StartDownload(productIdentifier);
        }
    }

    public bool WereEnhancedDiagnosticsObtainedForYearAndMake(int year, string make)
        => EnhancedDiagnosticProductHelper.GetProductIdentifiersForYearAndMake(year, make)
                                          .Any(productIdentifier => WasProductPurchased(productIdentifier) && !DidProductPurchaseVerificationFail(productIdentifier));

    /// <summary>
    /// With YearMin 2010 and manufacturers "a" and "b", the text is "2010 a, b". It is empty when
    /// the product has no metadata.
    /// </summary>
    public string GetSupportedVehicleDescriptionText(IInAppProductViewModel viewModel)
        => EnhancedDiagnosticProductHelper.GetProductMetadata(viewModel.ProductIdentifier) is { } metadata
               ? $"{metadata.YearMin} {string.Join(", ", metadata.Manufacturers)}"
               : string.Empty;

    /// <summary>
    /// Buys the product; once bought, its content is downloaded.
    /// </summary>
    public async Task<PurchaseProductResult> PurchaseProductAsync(IInAppProductViewModel product)
    {
        PurchaseProductResult result = await PurchaseProductFromStoreAsync(product);
        // A pending or cancelled purchase starts no download, and neither does a product that
        // isn't downloadable.
        if (result.IsPurchaseCompleted && product.IsDownloadable)
        {
            StartDownload(product.ProductIdentifier);
        }
        return result;
    }

    public bool WasProductPurchasedOrCompedButNotDownloaded(IInAppProductViewModel pvm)
        => WasProductPurchased(pvm.ProductIdentifier) && !DidProductPurchaseVerificationFail(pvm.ProductIdentifier) && !DoesContentExistForProduct(pvm.ProductIdentifier);

    /// <summary>
    /// Reads the store's purchases when they are not known; true when they are known afterwards.
    /// </summary>
    public async Task<bool> RefreshReceiptIfInvalidAsync()
    {
        if (IsPurchaseRefreshRequired)
        {
            await ReloadPurchasesAsync();
        }
        return !IsPurchaseRefreshRequired;
    }

    public List<LicenseFeatureInformation> GetLicenseFeatureInformation() => GetPurchasedLicenseFeatureInformation();

    /// <summary>
    /// Returns an empty list while purchases have not been read.
    /// </summary>
    public List<string> GetPendingPurchaseProductNames()
    {
        lock (purchasesSyncLock)
        {
            return purchasesByProductIdentifier?.Values.Where(purchase => purchase.State == PurchaseState.PaymentPending)
                                               .Select(purchase => purchase.ProductId)
                                               .ToList() ?? new List<string>();
        }
    }

    /// <summary>
    /// A feature is licensed when its purchase stands and its content is on the device.
    /// </summary>
    public LicensedFeatureAttributes GetLicensedFeatureAttributes(string groupName)
        => new LicensedFeatureAttributes { IsLicensed = IsFeatureLicensed(groupName) };

    protected override bool IsFeatureLicensed(string featureIdentifier)
        => WasProductPurchased(featureIdentifier) && !DidProductPurchaseVerificationFail(featureIdentifier) && DoesContentExistForProduct(featureIdentifier);

    /// <summary>
    /// Returns false when no purchase is recorded, because a null state never equals Purchased.
    /// </summary>
    public override bool WasProductPurchased(string productIdentifier)
        => getPurchase(productIdentifier)?.State == PurchaseState.Purchased;

    /// <summary>
    /// A purchase that the store records, but neither as bought nor as waiting for payment.
    /// </summary>
    public override bool DidProductPurchaseVerificationFail(string productIdentifier)
        => getPurchase(productIdentifier) is { } purchase && purchase.State is not (PurchaseState.Purchased or PurchaseState.PaymentPending);

    protected override bool IsContentVersionDictionaryInitialized() => contentVersions.HasAnyVersions;

    protected override bool DoesContentVersionDictionaryContainProductIdentifier(string productIdentifier) => contentVersions.Contains(productIdentifier);

    protected override string GetContentVersionForProduct(string productIdentifier) => contentVersions.GetContentVersion(productIdentifier);

    /// <summary>
    /// Asks our web services for the versions of all features of this app and channel.
    /// </summary>
    protected override async Task DownloadContentVersionsForProductIdsAsync()
    {
        var configuration = new WebServices.Downloads.FeatureVersionConfiguration(FeatureDownloadChannel)
        {
            AppName = appInformationService.AppName,
            Platform = Environment.OSVersion.Platform.ToString(),
            AppVersion = appInformationService.Version
        };
        List<WebServices.InAppPurchasing.FeatureVersion> versions = await WebServices.Downloads.FeatureDownloadManager.GetFeatureVersionsAsync(configuration);
        // When a feature identifier occurs more than once, the version listed last wins: versions
        // "1" and then "2" for one feature store "2".
        contentVersions.SetContentVersions(versions.GroupBy(version => version.FeatureIdentifier).ToDictionary(group => group.Key, group => group.Last().Version));
    }

    /// <summary>
    /// The purchase token is null when no purchase is recorded for the product.
    /// </summary>
    protected override void StartDownloadPlatform(string productIdentifier, InAppProductViewModel productViewModel)
        => StartDownloadCore(productIdentifier, productViewModel, () => new GenericDownloader(getPurchase(productIdentifier)?.PurchaseToken));

    protected override async Task<PurchaseProductResult> PurchaseProductFromStoreAsync(IInAppProductViewModel product)
    {
        await CrossInAppBilling.Current.ConnectAsync();
        InAppBillingPurchase purchase = await CrossInAppBilling.Current.PurchaseAsync(product.ProductIdentifier, ItemType.InAppPurchase);
        // A null purchase leaves the dictionary unchanged and yields a result that is neither
        // completed nor pending.
        if (purchase is not null)
        {
            lock (purchasesSyncLock)
            {
                // If purchases were never read, this creates a dictionary holding only this
                // purchase. IsPurchaseRefreshRequired then turns false.
                purchasesByProductIdentifier ??= new Dictionary<string, InAppBillingPurchase>();
                purchasesByProductIdentifier[purchase.ProductId] = purchase;
            }
        }
        return new PurchaseProductResult
        {
            Product = product,
            IsPurchaseCompleted = purchase?.State == PurchaseState.Purchased,
            IsPending = purchase?.State == PurchaseState.PaymentPending
        };
    }

    /// <summary>
    /// Gives each product of the category the store's product and its content version; without
    /// our web services the products come without a content version.
    /// </summary>
    protected override async Task QueryInventoryForCategoryAsync(InAppProductCategoryViewModel categoryModel, CancellationToken cancellationToken)
    {
        List<string> productIdentifiers = categoryModel.Products.Select(product => product.ProductIdentifier).ToList();
        await CrossInAppBilling.Current.ConnectAsync();
        // The store's answer must not repeat a product ID, because ToDictionary throws on
        // duplicate keys.
        Dictionary<string, InAppBillingProduct> storeProducts = (await CrossInAppBilling.Current.GetProductInfoAsync(ItemType.InAppPurchase, productIdentifiers.ToArray()))
            .ToDictionary(product => product.ProductId);
        // Cancellation is checked only after the store query, so a cancelled call leaves every
        // product view model untouched.
        cancellationToken.ThrowIfCancellationRequested();
        Dictionary<string, string> contentVersionsByProductIdentifier;
        try
        {
            // Only HttpRequestException is caught here; any other failure reaches the caller.
            contentVersionsByProductIdentifier = await GetContentVersionsForProductIdsOnClientOrFromOurServerAsync(productIdentifiers);
        }
        catch (HttpRequestException e)
        {
            messageLogService.Error(e, this);
            contentVersionsByProductIdentifier = new Dictionary<string, string>();
        }
        foreach (InAppProductViewModel productViewModel in categoryModel.Products)
        {
            // Products the store did not return keep their previous state, yet the category is
            // still marked as loaded.
            if (storeProducts.TryGetValue(productViewModel.ProductIdentifier, out InAppBillingProduct storeProduct))
            {
                productViewModel.SetInAppProduct(InAppProduct.FromStoreProduct(storeProduct, this, productViewModel.IsDownloadable,
                                                                               contentVersionsByProductIdentifier.GetValueOrDefault(productViewModel.ProductIdentifier)));
            }
        }
        categoryModel.AreProductsLoadedFromStore = true;
    }

    protected override List<string> GetPurchasedProductIdentifiers()
    {
        lock (purchasesSyncLock)
        {
            // WasProductPurchased takes the same lock again. Monitor locks are reentrant on one
            // thread, so this does not block.
            return purchasesByProductIdentifier?.Keys.Where(WasProductPurchased).ToList() ?? new List<string>();
        }
    }

    /// <summary>
    /// Purchased is set to true because the identifiers come only from purchases in the Purchased
    /// state.
    /// </summary>
    protected override List<LicenseFeatureInformation> GetPurchasedLicenseFeatureInformation()
        => GetPurchasedProductIdentifiers().Select(productIdentifier => new LicenseFeatureInformation
        {
            FeatureIdentifier = productIdentifier,
            Purchased = true,
            Downloaded = DoesContentExistForProduct(productIdentifier),
            Version = GetCurrentContentVersion(productIdentifier)
        }).ToList();

    /// <summary>
    /// Nothing is shown when the app has set no dialog service.
    /// </summary>
    protected override void DisplayDisconnectToDownloadAddOnDialog()
        => Alert.DialogService?.DisplayOKDisconnectAlert(Strings.DisconnectRequiredCaption, Strings.DownloadRequiresDisconnectText);

    protected override InAppPurchaseFileUtilitiesBase CreateInAppPurchaseFileUtilities(IDirectoryService directoryService)
        => new InAppPurchaseFileUtilities(this, directoryService);

    /// <summary>
    /// Returns null while purchases are unread or when the product has no purchase.
    /// </summary>
    private InAppBillingPurchase getPurchase(string productIdentifier)
    {
        lock (purchasesSyncLock)
        {
            return purchasesByProductIdentifier?.GetValueOrDefault(productIdentifier);
        }
    }
}
