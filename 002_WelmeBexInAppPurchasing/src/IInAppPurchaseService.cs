/*
 * Declares the contract for a service that lists purchasable products by category, buys, restores
 * and reloads purchases, and starts or stops content downloads for each product. It extends the
 * enhanced diagnostic license verifier, so one implementation also answers license questions.
 * Download progress and purchase verification reach callers through events, while properties such
 * as HasActiveDownloads expose the current state to read on demand.
 */
using WelmeBex.OBD2.Enhanced; 
using WelmeBex.Utilities.VehicleManagement; 
using System.Collections.ObjectModel; 
using System.Runtime.CompilerServices; 

namespace WelmeBex.InAppPurchasing
{ 
    public interface IInAppPurchaseService : IEnhancedDiagnosticLicenseVerifier
    {
        bool IsPurchaseRefreshRequired { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        event EventHandler<VerifyingPurchasesEventArgs>? VerifyingPurchases;

        event EventHandler<InAppPurchaseDownloadEventArgs>? ProductContentDownloadStarted; 

        event EventHandler<InAppPurchaseDownloadEventArgs>? ProductContentDownloadUpdated; 

        event EventHandler<InAppPurchaseDownloadFailedEventArgs>? ProductContentDownloadFailed ;

        /// <summary>
        /// Carries no event data, so handlers read HasActiveDownloads to learn the new state.
        /// </summary>
        event EventHandler? HasActiveDownloadsChanged; 

        bool HasActiveDownloads { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Unlike the other properties here, callers can both read and write it.
        /// </summary>
        string FeatureDownloadChannel { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        [MethodImpl(MethodImplOptions.NoInlining)] Task InitializeAsync(); 
        
        [MethodImpl(MethodImplOptions.NoInlining)] void SetEnhancedDiagnosticManager(IEnhancedDiagnosticManager enhancedDiagnosticManager); 
        
        [MethodImpl(MethodImplOptions.NoInlining)] void SetVehicleManagement(IVehicleManagementBase vehicleManagement); 
        
        /// <summary>
        /// Returns a read-only wrapper, so callers can't add or remove categories through the
        /// result.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] Task<ReadOnlyCollection<InAppProductCategoryViewModel>> GetCategoriesAsync(); 
        
        /// <summary>
        /// The task carries no result, so loaded products are not handed back by this call.
        /// Cancellation is optional, and the default token never cancels.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] Task LoadCategoryProductsAsync(InAppProductCategoryViewModel categoryModel, CancellationToken cancellationToken = default); 
        
        [MethodImpl(MethodImplOptions.NoInlining)] Task ReloadPurchasesAsync(); 
        
        [MethodImpl(MethodImplOptions.NoInlining)] Task RestorePurchasesAsync(); 
        
        [MethodImpl(MethodImplOptions.NoInlining)] bool WereEnhancedDiagnosticsObtainedForYearAndMake(int year, string make); 
        
        [MethodImpl(MethodImplOptions.NoInlining)] string GetSupportedVehicleDescriptionText(IInAppProductViewModel viewModel); 
        
        [MethodImpl(MethodImplOptions.NoInlining)] Task<PurchaseProductResult> PurchaseProductAsync(IInAppProductViewModel product); 
        
        /// <summary>
        /// Downloads are keyed by the product identifier string, whereas purchasing takes the
        /// product view model.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] void StartDownload(string productIdentifier); 
        
        [MethodImpl(MethodImplOptions.NoInlining)] void StopDownload(string productIdentifier); 
        
        [MethodImpl(MethodImplOptions.NoInlining)] bool WasProductPurchasedOrCompedButNotDownloaded(IInAppProductViewModel pvm); 
        
        [MethodImpl(MethodImplOptions.NoInlining)] void StartDownloadForAllProductsInCategory(InAppProductCategoryViewModel viewModel); 
        
        [MethodImpl(MethodImplOptions.NoInlining)] Task<bool> RefreshReceiptIfInvalidAsync(); 
        
        /// <summary>
        /// Returns a mutable List, unlike the read-only collection from GetCategoriesAsync.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] List<LicenseFeatureInformation> GetLicenseFeatureInformation(); 
        
        [MethodImpl(MethodImplOptions.NoInlining)] List<string> GetPendingPurchaseProductNames(); 
    }
} 
