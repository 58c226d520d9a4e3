/*
 * Base for store products. It answers purchase and download questions by asking the injected
 * information provider about ProductIdentifier, which each subclass supplies. Only the download
 * flag and the offered content version are stored here. Every status property calls the provider
 * again on each read, so results track its current state. The combined properties all build on
 * WasPurchased.
 */
using System.Runtime.CompilerServices;

namespace WelmeBex.InAppPurchasing;

public abstract class InAppProductBase
{
    private readonly IProductInformationProvider? productInformationProvider;
    private readonly bool isDownloadable;
    private readonly string? downloadVersion;

    public abstract string ProductIdentifier { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    public abstract string Title { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    public abstract string Description { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    public abstract string FormattedPrice { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected InAppProductBase(IProductInformationProvider productInformationProvider, bool isDownloadable, string downloadVersion)
    {
        this.productInformationProvider = productInformationProvider;
        this.isDownloadable = isDownloadable;
        this.downloadVersion = downloadVersion;
    }

    /// <summary>
    /// A failed verification overrides the purchase record: when DidPurchaseVerifyFail is true, the
    /// result is false and WasProductPurchased is never asked.
    /// </summary>
    public bool WasPurchased { [MethodImpl(MethodImplOptions.NoInlining)] get => !DidPurchaseVerifyFail && productInformationProvider!.WasProductPurchased(ProductIdentifier); }
    public bool DidPurchaseVerifyFail { [MethodImpl(MethodImplOptions.NoInlining)] get => productInformationProvider!.DidProductPurchaseVerificationFail(ProductIdentifier); }

    /// <summary>
    /// Passes downloadVersion, the version offered for download, to the provider, which decides
    /// whether it is newer than what is present.
    /// </summary>
    public bool IsNewContentAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get => productInformationProvider!.IsNewContentVersionAvailable(ProductIdentifier, downloadVersion); }

    public bool IsDownloadable { [MethodImpl(MethodImplOptions.NoInlining)] get => isDownloadable; }

    public bool WasContentDownloaded { [MethodImpl(MethodImplOptions.NoInlining)] get => productInformationProvider!.DoesContentExistForProduct(ProductIdentifier); }
    public bool WasPurchasedButNotDownloaded { [MethodImpl(MethodImplOptions.NoInlining)] get => WasPurchased && !WasContentDownloaded; }
    public bool WasPurchasedAndNewContentDownloadIsAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get => WasPurchased && IsNewContentAvailable; }
    /// <summary>
    /// True for a purchased product that is either not downloadable, or is downloaded and has no
    /// newer version. For example, downloadable, downloaded and no new content gives true;
    /// downloadable but not downloaded gives false.
    /// </summary>
    public bool WasPurchasedButDoesNotRequireDownloadOrUpdate { [MethodImpl(MethodImplOptions.NoInlining)] get => WasPurchased && (!IsDownloadable || (WasContentDownloaded && !IsNewContentAvailable)); }

    public string? DownloadContentVersion { [MethodImpl(MethodImplOptions.NoInlining)] get => downloadVersion; }
    public string? CurrentContentVersion { [MethodImpl(MethodImplOptions.NoInlining)] get => productInformationProvider!.GetCurrentContentVersion(ProductIdentifier); }
}
