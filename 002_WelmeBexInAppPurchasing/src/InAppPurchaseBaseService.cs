/*
 * Drives in-app add-on content: it builds the product category view models, starts downloads, and
 * keeps unlocked content in step with what the store reports as purchased. Platform subclasses
 * supply store access, licensing and the content-version dictionary through the abstract members,
 * and call Initialize to wire the download queue and application lifecycle events. StartDownload
 * sends shared vehicle-database products down one path and all other products to the platform
 * subclass. The shared-database path, like StartDownloadCore for other products, ends in
 * startDownloadOfAddOnFromOurServer, which builds an AddOnDownload and enqueues it once Wi-Fi
 * access has been requested. Finished downloads are extracted by the file utilities. On
 * activation, synchronizeUnlockedProducts removes persisted content that is no longer purchased
 * and moves finished or licensed content into the persisted directory.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using WelmeBex.Core.Logging;
using WelmeBex.OBD2;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.VehicleManagement;
using WelmeBex.Vehicles.Database;

namespace WelmeBex.InAppPurchasing;

[SupportedOSPlatform("ios10.0")]
[SupportedOSPlatform("maccatalyst10.0")]
public abstract partial class InAppPurchaseBaseService : IHandleDownloadUpdates, ISharedDatabaseVerifier, 
												 IProductInformationProvider
{
	protected readonly ScanTool scanTool;
	protected readonly IMessageLogService messageLogService;
	protected readonly IAppInformationService appInformationService;
	protected readonly IVehicleMakeDatabaseHelper vehicleMakeDatabaseProvider;
	protected IVehicleManagementBase vehicleManagement;
	/// <summary>
	/// Cache filled once by GetProductCategoryViewModelsAsync and searched by StartDownload; until
	/// it is filled it is null, so StartDownload builds a bare view model for every identifier.
	/// </summary>
	private ReadOnlyCollection<InAppProductCategoryViewModel> productCategoryViewModels;
	/// <summary>
	/// Passed to the queue as its concurrency limit; enqueueDownload compares against the same
	/// value written as a literal 2.
	/// </summary>
	private const int MaxNumberOfConcurrentDownloads = 2;
	private readonly AddOnDownloadQueue addOnDownloadQueue;
	private readonly InAppPurchaseFileUtilitiesBase fileUtilities;
	private bool isInitialized;
	private string featureDownloadChannel;
	private EventHandler<InAppPurchaseDownloadEventArgs> productContentDownloadStarted;
	private EventHandler<InAppPurchaseDownloadEventArgs> productContentDownloadUpdated;
	private EventHandler<InAppPurchaseDownloadFailedEventArgs> productContentDownloadFailed;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected abstract InAppPurchaseFileUtilitiesBase CreateInAppPurchaseFileUtilities(IDirectoryService directoryService);

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected InAppPurchaseBaseService(ScanTool scanTool, 
									   IMessageLogService messageLogService, 
									   IDirectoryService directoryService, 
									   IAppInformationService appInformationService,
									   IVehicleMakeDatabaseHelper vehicleMakeDatabaseProvider)
	{
		this.scanTool = scanTool;
		this.messageLogService = messageLogService;
		this.appInformationService = appInformationService;
		this.vehicleMakeDatabaseProvider = vehicleMakeDatabaseProvider;
		addOnDownloadQueue = new AddOnDownloadQueue(MaxNumberOfConcurrentDownloads);
		// The abstract factory is called from this constructor, so a subclass override runs before
		// the subclass's own constructor body and cannot rely on fields that body sets.
		fileUtilities = CreateInAppPurchaseFileUtilities(directoryService);
		// ProductCategories holds the helper's list as it stands after this identifier setup call.
		EnhancedDiagnosticProductHelper.InitializeInAppProductIdentifiers();
		ProductCategories = EnhancedDiagnosticProductHelper.ProductCategories;
	}

	protected InAppPurchaseFileUtilitiesBase FileUtilities
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => fileUtilities;
	}

	internal List<InAppProductIdentifierCategory> ProductCategories
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	public bool IsInitialized
	{
		get
		{
			return isInitialized;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private set
		{
			isInitialized = value;
			// Only a true value subscribes the handler, so from Initialize on, each build mode
			// change reloads the content information from disk.
			if (value)
			{
				AppConfigurationServices.AppConfiguration.BuildModeChanged += AppConfiguration_BuildModeChanged;
			}
		}
	}

	/// <summary>
	/// Tells us whether or not AreProductCategoryViewModelsAvailable.  If that returns false, the consumer must call
	/// <see cref="GetProductCategoryViewModelsAsync"/> to get the list of categories.
	/// </summary>
	protected bool AreProductCategoryViewModelsAvailable
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => productCategoryViewModels != null;
	}

	/// <summary>
	/// Reads the queue directly; listeners learn of changes through HasActiveDownloadsChanged,
	/// which is raised when all downloads complete, when one fails, or when the app is activated.
	/// </summary>
	public bool HasActiveDownloads
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => addOnDownloadQueue.HasPendingAddOnDownloads;
	}

	public event EventHandler HasActiveDownloadsChanged;

	public string FeatureDownloadChannel
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get => addOnDownloadQueue.FeatureDownloadChannel;
		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			// The channel is stored on the queue and createDownload reads it from there, so a new
			// value applies only to downloads created afterwards.
			addOnDownloadQueue.FeatureDownloadChannel = value;
		}
	}

	/// <summary>
	/// Explicit accessors keep the handlers in private delegate fields so the OnDownload callbacks
	/// can invoke them; a null field means there are no subscribers and nothing is raised.
	/// </summary>
	public event EventHandler<InAppPurchaseDownloadEventArgs> ProductContentDownloadStarted
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			productContentDownloadStarted = (EventHandler<InAppPurchaseDownloadEventArgs>)Delegate.Combine(productContentDownloadStarted, value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			productContentDownloadStarted = (EventHandler<InAppPurchaseDownloadEventArgs>)Delegate.Remove(productContentDownloadStarted, value);
		}
	}

	public event EventHandler<InAppPurchaseDownloadEventArgs> ProductContentDownloadUpdated
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			productContentDownloadUpdated = (EventHandler<InAppPurchaseDownloadEventArgs>)Delegate.Combine(productContentDownloadUpdated, value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			productContentDownloadUpdated = (EventHandler<InAppPurchaseDownloadEventArgs>)Delegate.Remove(productContentDownloadUpdated, value);
		}
	}

	/// <summary>
	/// Protected so subclasses can report progress through the same event; OnDownloadUpdated also
	/// routes through it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected void OnProductContentDownloadUpdated(InAppPurchaseDownloadEventArgs e)
	{
		productContentDownloadUpdated?.Invoke(this, e);
	}

	public event EventHandler<InAppPurchaseDownloadFailedEventArgs> ProductContentDownloadFailed
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			productContentDownloadFailed = (EventHandler<InAppPurchaseDownloadFailedEventArgs>)Delegate.Combine(productContentDownloadFailed, value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			productContentDownloadFailed = (EventHandler<InAppPurchaseDownloadFailedEventArgs>)Delegate.Remove(productContentDownloadFailed, value);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected abstract bool IsFeatureLicensed(string featureIdentifier);

	[MethodImpl(MethodImplOptions.NoInlining)]
	public abstract bool WasProductPurchased(string productIdentifier);

	[MethodImpl(MethodImplOptions.NoInlining)]
	public abstract bool DidProductPurchaseVerificationFail(string productIdentifier);

	/// <summary>
	/// Hooks for the content-version dictionary:
	/// GetContentVersionsForProductIdsOnClientOrFromOurServerAsync downloads the dictionary when it
	/// is not initialized, and startDownloadOfAddOnFromOurServer refuses products the dictionary
	/// lacks.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected abstract bool IsContentVersionDictionaryInitialized();

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected abstract bool DoesContentVersionDictionaryContainProductIdentifier(string productIdentifier);

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected abstract string GetContentVersionForProduct(string productIdentifier);

	/// <summary>
	/// Called by StartDownload for products outside the shared-database categories.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected abstract void StartDownloadPlatform(string productIdentifier, InAppProductViewModel productViewModel);

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected abstract Task<PurchaseProductResult> PurchaseProductFromStoreAsync(IInAppProductViewModel product);

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected abstract Task QueryInventoryForCategoryAsync(InAppProductCategoryViewModel categoryModel, CancellationToken cancellationToken);

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetVehicleManagement(IVehicleManagementBase vehicleManagement)
	{
	}

	/// <summary>
	/// Used by synchronizeUnlockedProducts; a null or empty result removes no unlocked content.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected abstract List<string> GetPurchasedProductIdentifiers();

	/// <summary>
	/// Does nothing unless the application is active. First, when the store returns purchased
	/// identifiers, every persisted product missing from them is removed. Then, only while
	/// downloads are pending, it gathers products to move from the intermediate directory into the
	/// persisted one.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void synchronizeUnlockedProducts()
	{
		if (!ApplicationStateMonitor.ApplicationIsActive)
		{
			return;
		}
		List<string> productIdsOfCurrentlyUnlockedProducts = FileUtilities.GetUnlockedProductIdentifiers();
		List<string> list = GetPurchasedProductIdentifiers();
		if (list != null && list.Any())
		{
			// The manifest is removed like any other product when it is not among the purchased
			// identifiers; only the log text tells the two apart.
			productIdsOfCurrentlyUnlockedProducts.Where((string p) => !list.Contains(p)).ForAll(delegate(string p)
			{
				if (scanTool.LoggingOption.WritesToMessageLog())
				{
					messageLogService.Write(string.Format("{0} Removing unlocked {1} PID which is too early due to uncertainty: {2}", "AddOnActivationDebugging", (!InAppPurchaseFileUtilitiesBase.ManifestFile.Equals(p)) ? "feature" : "manifest", p));
				}
				FileUtilities.RemoveUnlockForProduct(p);
			});
		}
		if (this.addOnDownloadQueue.HasPendingAddOnDownloads)
		{
			List<LicenseFeatureInformation> licenseFeatureInformation = GetPurchasedLicenseFeatureInformation();
			List<string> productIdsOfPendingDownloads = this.addOnDownloadQueue.ActiveDownloads.Select((AddOnDownload a) => a.ProductIdentifier).ToList();
			// Starts from pending downloads whose intermediate content version differs from the
			// persisted one, for example intermediate 5 against persisted 4, or 5 against no
			// persisted sidecar.
			List<string> products2Unlock = FileUtilities.GetVersionChangedProductIdentifiers(productIdsOfPendingDownloads);
			if (licenseFeatureInformation != null)
			{
				List<string> list2 = licenseFeatureInformation.Select((LicenseFeatureInformation lfi) => lfi.FeatureIdentifier).ToList();
				// Adds purchased products that appear in the license feature list and pass
				// IsFeatureLicensed, skipping those already chosen so that none is added twice.
				products2Unlock.AddRange(list.Where((string p) => list2.Contains(p) && IsFeatureLicensed(p) && !products2Unlock.Contains(p)));
			}
			if (products2Unlock.Any() && scanTool.LoggingOption.WritesToMessageLog())
			{
				messageLogService.Write("AddOnActivationDebugging UNLOCKING " + string.Join(",", products2Unlock));
			}
			products2Unlock.ForAll(delegate(string p)
			{
				// Products found in the persisted directory at the start of the method are left
				// untouched; UnlockProduct itself does nothing when no intermediate file exists.
				if (!productIdsOfCurrentlyUnlockedProducts.Contains(p))
				{
					FileUtilities.UnlockProduct(p);
				}
			});
		}
	}

	/// <summary>
	/// These download callbacks wrap the progress object in event arguments and raise the matching
	/// event; with no subscribers nothing happens.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDownloadStarted(IDownloadInfo downloadProgress)
	{
		this.productContentDownloadStarted?.Invoke(this, new InAppPurchaseDownloadEventArgs(downloadProgress));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDownloadUpdated(IDownloadInfo downloadProgress, string featureIdentifier)
	{
		this.OnProductContentDownloadUpdated(new InAppPurchaseDownloadEventArgs(downloadProgress));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDownloadFailed(IDownloadInfo downloadProgress, Exception error)
	{
		this.productContentDownloadFailed?.Invoke(this, new InAppPurchaseDownloadFailedEventArgs(downloadProgress, error));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void StopDownload(string productIdentifier)
	{
		this.addOnDownloadQueue.StopDownload(productIdentifier);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void StopAllDownloads(List<InAppProductViewModel> productViewModels)
	{
		// Every view model passed in stops its downloads before the queue is stopped.
		productViewModels.ForAll(delegate(InAppProductViewModel p)
		{
			p.StopAllDownloads();
		});
		addOnDownloadQueue.StopAllDownloads();
	}

	/// <summary>
	/// Read only while downloads are pending; a null result adds no licensed products to unlock.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected abstract List<LicenseFeatureInformation> GetPurchasedLicenseFeatureInformation();

	/// <summary>
	/// Throws unless Initialize has run. The view models are built on the first call and cached,
	/// and every later call returns the same collection; nothing is awaited, so the returned task
	/// is already complete.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public async Task<ReadOnlyCollection<InAppProductCategoryViewModel>> GetProductCategoryViewModelsAsync()
	{
		if (!IsInitialized)
		{
			throw new Exception("Initialize must be called first to get InAppPurchaseBaseService ready for purchases.");
		}
		if (productCategoryViewModels == null)
		{
			foreach (InAppProductIdentifierCategory productCategory in ProductCategories)
			{
				string categoryName = productCategory.Name;
				// Reuses a model already built under the same category name; otherwise a new one
				// is created from the category.
				InAppProductCategoryViewModel inAppProductCategoryViewModel = ((from categoryModel in productCategoryViewModels ?? Enumerable.Empty<InAppProductCategoryViewModel>()
																				where categoryModel.Name == categoryName
																				select categoryModel).FirstOrDefault() ?? new InAppProductCategoryViewModel(productCategory));
				if (productCategoryViewModels != null)
				{
					// For a reused model, its products are refreshed without raising download
					// started or cancelled events.
					foreach (InAppProductViewModel productIdentifierViewModel in inAppProductCategoryViewModel.Products)
					{
						inAppProductCategoryViewModel.UpdateProductViewModelIfNeededWithoutRaisingDownloadingStartedOrCancelled(productIdentifierViewModel);
					}
				}
				// Each pass copies the collection built so far and appends one model, so the field
				// is replaced after every category; three categories with distinct names replace
				// it three times and leave three entries.
				productCategoryViewModels = new ReadOnlyCollection<InAppProductCategoryViewModel>(new List<InAppProductCategoryViewModel>(productCategoryViewModels ?? Enumerable.Empty<InAppProductCategoryViewModel>())
				{
					inAppProductCategoryViewModel
				});
			}
		}
		return productCategoryViewModels;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsContentVersionDictionaryAvailableOnClient()
	{
		return IsContentVersionDictionaryInitialized();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public async Task<Dictionary<string, string>> GetContentVersionsForProductIdsOnClientOrFromOurServerAsync(IEnumerable<string> productIdentifiers)
	{
		// The dictionary is fetched only when the client lacks it; after that, each identifier is
		// looked up through GetContentVersionForProduct.
		if (!IsContentVersionDictionaryAvailableOnClient())
		{
			await DownloadContentVersionsForProductIdsAsync();
		}
		// ToDictionary throws ArgumentException if an identifier occurs twice in the input.
		return productIdentifiers.ToDictionary((string productId) => productId, (string productId) => GetContentVersionForProduct(productId));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void StartDownloadForAllProductsInCategory(InAppProductCategoryViewModel viewModel)
	{
		// Each product goes through StartDownload, so shared-database products and platform
		// products are routed separately.
		viewModel.Products.ForAll(delegate(InAppProductViewModel productViewModel)
		{
			StartDownload(productViewModel.ProductIdentifier);
		});
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void StartDownload(string productIdentifier)
	{
		// Looks the product up in the category list first; an identifier not found there
		// still gets a bare view model carrying only the identifier, so the download can proceed
		// without catalog data.
		InAppProductViewModel productViewModel = productCategoryViewModels?.SelectMany((InAppProductCategoryViewModel model) => model.Products).FirstOrDefault((InAppProductViewModel p) => p.ProductIdentifier == productIdentifier) ?? new InAppProductViewModel(productIdentifier, DoesProductIdentifierUseSharedDatabase(productIdentifier), isDownloadable: true);
		// Shared-database products download through the vehicle database path; all others are left
		// to the platform subclass.
		if (productViewModel.UsesSharedDatabase)
		{
			startDownloadOfSharedDatabaseAddOn(productViewModel);
		}
		else
		{
			StartDownloadPlatform(productIdentifier, productViewModel);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void startDownloadOfSharedDatabaseAddOn(InAppProductViewModel productViewModel)
	{
		// Checks the connection, then finds the vehicle make database for the year and make in the
		// identifier. Only after that does it request Wi-Fi access, finishing the download in the
		// callback.
		int year;
		string make;
		IVehicleMakeDatabase vehicleMakeDatabase;
		// The predicate treats a carrier-only cellular connection as any cellular connection and
		// then compares it, by enum order, with the configured feature download connection type;
		// when the check fails, the subclass dialog is shown and nothing downloads.
		if (!DownloadConnectionTypeCreator.CurrentInternetConnectionSuffices(type =>
			{
				if (type == InAppPurchaseDownloadConnectionType.CellularCarrierOnly)
				{
					type = InAppPurchaseDownloadConnectionType.CellularAny;
					messageLogService.Write("SWITCHED TO VEH DB or FEATURE DOWNLOAD TO CELLULAR ANY");
				}
				return type > AppConfigurationServices.AppConfiguration.FeatureDownloadConnectionType;
			}))
		{
			DisplayDisconnectToDownloadAddOnDialog();
			return;
		}
		GetYearAndMakeFromProductIdentifier(productViewModel.ProductIdentifier, out year, out make);
		// Result returns at once because that task is created complete by Task.FromResult. The
		// match is null when the product is not among the purchased shared-database products, and
		// finishSharedDatabaseDownload then reports it with an alert.
		SharedDatabaseProductForDownload productForDownload = GetSharedDatabaseProductsForDownloadAsync().Result.FirstOrDefault((SharedDatabaseProductForDownload s) => s.ProductIdentifier == productViewModel.ProductIdentifier);
		vehicleMakeDatabase = vehicleMakeDatabaseProvider.GetVehicleMakeDatabase(year, make);
		// A vehicle make database without a manufacturer database file path stops here with an
		// alert, before Wi-Fi access is requested.
		if (vehicleMakeDatabase.DataPackageManifestHelper.ManufacturerDatabaseFilePath == null)
		{
			Alert.ShowAlert("NoDatabaseProblem".Resx());
			return;
		}
		new WifiAccessControl().RequestAccessToWifiIfNeeded(delegate
		{
			this.finishSharedDatabaseDownload(productViewModel, productForDownload);
		}, messageLogService);
	}

	/// <summary>
	/// Runs in the Wi-Fi access callback; a missing download entry produces the same alert as a
	/// missing database.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void finishSharedDatabaseDownload(InAppProductViewModel productViewModel, SharedDatabaseProductForDownload productForDownload)
	{
		if (productViewModel.UsesSharedDatabase)
		{
			if (productForDownload != null)
			{
				// The returned task is already complete, so not awaiting it loses nothing; the
				// server path then repeats the connection check.
				StartDownloadOfUpdatedVehicleDatabaseAddOnAsync(productViewModel, productForDownload.Downloader);
			}
			else
			{
				Alert.ShowAlert("NoDatabaseProblem".Resx());
			}
		}
	}

	/// <summary>
	/// Helper for subclasses: the downloader factory is invoked only for products outside the
	/// shared-database categories, which go straight to the server download path.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected void StartDownloadCore(string productIdentifier, InAppProductViewModel productViewModel, Func<IAddOnDownloader> downloadProviderFactory)
	{
		if (productViewModel.UsesSharedDatabase)
		{
			startDownloadOfSharedDatabaseAddOn(productViewModel);
		}
		else
		{
			startDownloadOfAddOnFromOurServer(productIdentifier, productViewModel, downloadProviderFactory());
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void startDownloadOfAddOnFromOurServer(string productIdentifier, InAppProductViewModel productViewModel, IAddOnDownloader addOnDownloader)
	{
		// Same connection rule as on the shared-database path: carrier-only cellular counts as any
		// cellular before the enum comparison.
		if (!DownloadConnectionTypeCreator.CurrentInternetConnectionSuffices(delegate(InAppPurchaseDownloadConnectionType type)
		{
			InAppPurchaseDownloadConnectionType inAppPurchaseDownloadConnectionType = AppConfigurationServices.AppConfiguration.FeatureDownloadConnectionType;
			if (type == InAppPurchaseDownloadConnectionType.CellularCarrierOnly)
			{
				type = InAppPurchaseDownloadConnectionType.CellularAny;
				messageLogService.Write("SWITCHED TO VEH DB or FEATURE DOWNLOAD TO CELLULAR ANY");
			}
			return type > inAppPurchaseDownloadConnectionType;
		}))
		{
			DisplayDisconnectToDownloadAddOnDialog();
			return;
		}
		// Only products present in the content-version dictionary can download, because their
		// version goes into the download; any other identifier throws NotSupportedException.
		if (DoesContentVersionDictionaryContainProductIdentifier(productIdentifier))
		{
			string contentVersion = GetContentVersionForProduct(productIdentifier);
			AddOnDownload download = createDownload(addOnDownloader, contentVersion, productIdentifier);
			// The download is built before Wi-Fi access is requested and is enqueued only in that
			// callback.
			new WifiAccessControl().RequestAccessToWifiIfNeeded(delegate
			{
				enqueueDownload(download);
			}, messageLogService);
			return;
		}
		throw new NotSupportedException($"Attempt to download nonexisting product of identifier: '{productIdentifier}'");
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void enqueueDownload(AddOnDownload download)
	{
		// While the app is inactive, the download is enqueued without any alert, whatever Enqueue
		// returns.
		if (!ApplicationStateMonitor.ApplicationIsActive)
		{
			addOnDownloadQueue.Enqueue(download);
		}
		else if (!addOnDownloadQueue.Enqueue(download))
		{
			// A false result from Enqueue means the queue refused the product, which is shown as
			// already downloading or purchased.
			Alert.ShowAlert("ProductAlreadyDownloadingOrPurchased".ResxFormat(download.ProductIdentifier));
		}
		else if (addOnDownloadQueue.NumberOfActiveDownloads >= 2)
		{
			// After a successful enqueue, two or more active downloads raise a notice; the
			// threshold matches MaxNumberOfConcurrentDownloads, so change both together.
			Alert.ShowAlert("NumberOfConcurrentDownloadsExceeded".Resx());
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected abstract void DisplayDisconnectToDownloadAddOnDialog();

	/// <summary>
	/// Reads the year from characters 5 to 8 and the make from index 9 on; for abcde2016Ford the
	/// year is 2016 and the make is Ford. Identifiers shorter than nine characters throw
	/// ArgumentOutOfRangeException, and non-digit year characters make int.Parse throw
	/// FormatException.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void GetYearAndMakeFromProductIdentifier(string productIdentifier, out int year, out string make)
	{
		year = int.Parse(productIdentifier.Substring(5, 4));
		make = productIdentifier.Substring(9);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void AddOnDownloadQueue_DownloadCompletedSuccessfully(object sender, AddOnDownloadEventArgs e)
	{
		// The archive is extracted into the persisted directory before the dictionary is reloaded,
		// so the reload sees the new content.
		FileUtilities.ExtractDownloadedFeature(e.Download.ProductIdentifier);
		FileUtilities.LoadProductContentInformationFromFile();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void AddOnDownloadQueue_AllDownloadsComplete(object sender, EventArgs e)
	{
		// Raised with null event arguments, while the failure path passes EventArgs.Empty.
		HasActiveDownloadsChanged?.Invoke(this, null);
	}

	/// <summary>
	/// Must run before GetProductCategoryViewModelsAsync, which throws otherwise; it wires the
	/// queue and lifecycle events and only then flags the service as initialized.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected void Initialize()
	{
		addOnDownloadQueue.DownloadCompletedSuccessfully += AddOnDownloadQueue_DownloadCompletedSuccessfully;
		addOnDownloadQueue.DownloadFailed += AddOnDownloadQueue_DownloadFailed;
		addOnDownloadQueue.AllDownloadsComplete += AddOnDownloadQueue_AllDownloadsComplete;
		// Both activation events share one handler, so each of them can trigger a content reload
		// and an unlock synchronization.
		XnuGlobal.ApplicationActivated += XnuGlobal_ApplicationActivated;
		XnuGlobal.ApplicationDidBecomeActive += XnuGlobal_ApplicationActivated;
		XnuGlobal.ApplicationEnteringForeground += XnuGlobal_ApplicationEnteringForeground;
		IsInitialized = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected void AddSharedDatabaseItemsToProductListForContentVersionRetrieval(List<string> allProductIds)
	{
		// Result returns at once because that task is created complete; identifiers are appended
		// to the caller's list without removing duplicates.
		List<SharedDatabaseProductForDownload> sharedDatabaseProducts = GetSharedDatabaseProductsForDownloadAsync().Result;
		if (sharedDatabaseProducts != null && sharedDatabaseProducts.Count > 0)
		{
			allProductIds.AddRange(sharedDatabaseProducts.Select((SharedDatabaseProductForDownload s) => s.ProductIdentifier));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void XnuGlobal_ApplicationActivated(object sender, EventArgs e)
	{
		// The content dictionary is reloaded on the calling thread before the background work
		// starts.
		FileUtilities.LoadProductContentInformationFromFile();
		// In the background, notification posting starts, unlocks are synchronized, persisted
		// content is passed to the backup exclusion hook, and HasActiveDownloadsChanged is raised;
		// the notification task is returned from the delegate rather than awaited.
		Task.Factory.StartNewLogged(delegate
		{
			Task task = XnuGlobal.PostLocalNotificationForDownloadsCompletedWhileAppInBackgroundAsync(messageLogService);
			synchronizeUnlockedProducts();
			FileUtilities.ExcludeDownloadableContentFromBackup();
			AddOnDownloadQueue_DownloadFailed(sender, null);
			return task;
		});
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void XnuGlobal_ApplicationEnteringForeground(object sender, EventArgs e)
	{
		// Pending alerts are cancelled, and content is reloaded only when the build-mode-changed
		// file exists.
		XnuGlobal.CancelAllPendingAlerts();
		if (AppConfigurationServices.AppConfiguration.BuildModeChangedFileExists)
		{
			checkBuildModeChangedFile();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected abstract Task DownloadContentVersionsForProductIdsAsync();

	/// <summary>
	/// A download of the product's content at the given version, into the intermediate directory,
	/// from the current feature download channel.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private AddOnDownload createDownload(IAddOnDownloader addOnDownloader, string contentVersion, string productIdentifier)
	{
		// Platform is the name of the runtime's PlatformID value; the channel comes from the
		// queue, so a FeatureDownloadChannel set before this call applies here.
		var configuration = new FeatureDownloadConfiguration(productIdentifier, FileUtilities.IntermediateDownloadDirectory, addOnDownloadQueue.FeatureDownloadChannel)
		{
			AppName = appInformationService.AppName,
			Platform = Environment.OSVersion.Platform.ToString(),
			AppVersion = appInformationService.Version
		};
		return new AddOnDownload(addOnDownloader, configuration, contentVersion, messageLogService, this);
	}

	/// <summary>
	/// Purchased products of the categories that use a shared database
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private Task<List<SharedDatabaseProductForDownload>> GetSharedDatabaseProductsForDownloadAsync()
		=> Task.FromResult(ProductCategories.Where(category => category.UsesSharedDatabase)
											.SelectMany(category => category.ProductIdentifiers)
											.Where(WasProductPurchased)
											.Select(productIdentifier => new SharedDatabaseProductForDownload
											{
												ProductIdentifier = productIdentifier,
												IsSharedProduct = true,
												WasPurchased = true,
												NeedsUpdated = !DoesContentExistForProduct(productIdentifier),
												Downloader = new SharedDatabaseDownloader()
											})
											.ToList());

	/// <summary>
	/// Wraps the server download path in a completed task; the download itself is queued through
	/// callbacks and is not awaited.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private Task StartDownloadOfUpdatedVehicleDatabaseAddOnAsync(InAppProductViewModel productViewModel, IAddOnDownloader downloader)
	{
		startDownloadOfAddOnFromOurServer(productViewModel.ProductIdentifier, productViewModel, downloader);
		return Task.CompletedTask;
	}

	/// <summary>
	/// A failed download, or with no download a re-check, tells listeners that the active
	/// downloads changed.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void AddOnDownloadQueue_DownloadFailed(object sender, AddOnDownloadEventArgs e)
	{
		HasActiveDownloadsChanged?.Invoke(this, EventArgs.Empty);
	}

	/// <summary>
	/// Another build mode may hold other content, so the content information is read again.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void AppConfiguration_BuildModeChanged(object sender, EventArgs e)
	{
		FileUtilities.LoadProductContentInformationFromFile();
	}

	/// <summary>
	/// Reuses the build mode change handler, so finding the file triggers the same content reload.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void checkBuildModeChangedFile()
	{
		AppConfiguration_BuildModeChanged(this, EventArgs.Empty);
	}

	/// <summary>
	/// True when any category that uses a shared database lists the identifier.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool DoesProductIdentifierUseSharedDatabase(string productIdentifier)
		=> ProductCategories.Any(category => category.UsesSharedDatabase && category.ProductIdentifiers.Contains(productIdentifier));

	/// <summary>
	/// Only content on the device can have a newer version.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsNewContentVersionAvailable(string productIdentifier, string downloadContentVersion)
		=> downloadContentVersion != null && DoesContentExistForProduct(productIdentifier) && GetCurrentContentVersion(productIdentifier) != downloadContentVersion;

	/// <summary>
	/// Reads the cached dictionary, so the result reflects the last load; a product whose sidecar
	/// could not be read reports ?.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public string GetCurrentContentVersion(string productIdentifier) => FileUtilities.GetContentVersion(productIdentifier);

	/// <summary>
	/// Lists the persisted directory on every call instead of using the cached dictionary, so it
	/// sees files moved or deleted since the last load.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool DoesContentExistForProduct(string productIdentifier) => FileUtilities.GetUnlockedProductIdentifiers().Contains(productIdentifier);

	/// <summary>
	/// One entry per purchased product of a shared-database category; NeedsUpdated is true when no
	/// content for the product lies in the persisted directory.
	/// </summary>
	internal class SharedDatabaseProductForDownload
	{
		internal string ProductIdentifier { get; set; }

		internal bool IsSharedProduct { get; set; }

		internal bool WasPurchased { get; set; }

		internal bool WasComped { get; set; }

		internal bool NeedsUpdated { get; set; }

		internal IAddOnDownloader Downloader { get; set; }
	}

	internal class ContentVersionAndPurchasedFlag
	{
		internal bool IsSharedProduct { get; set; }

		internal bool WasPurchased { get; set; }

		internal bool WasComped { get; }

		internal string ContentVersion { get; set; }
	}
}
