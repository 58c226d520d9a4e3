/*
 * Presents one product to the UI both before and after the store product is known. Until
 * SetInAppProduct supplies an InAppProduct, the identifier and download flag come from constructor
 * values, store text is null and every purchase state is false. Once a product is set, purchase
 * and content state are delegated to it, and it asks its information provider. Download entries
 * are kept in a list, while the download status properties return fixed values.
 */
using WelmeBex.Utilities;

using Plugin.InAppBilling;

using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace WelmeBex.InAppPurchasing;

[SupportedOSPlatform("android21.0")]
[SupportedOSPlatform("ios10.0")]
[SupportedOSPlatform("maccatalyst10.0")]
[SupportedOSPlatform("windows")]
public class InAppProductViewModel : IInAppProductViewModel
{
    /// <summary>
    /// Starts empty in the constructor. CreateNewDownloadInfo and AddDownloadInfo only append, so
    /// entries accumulate and duplicates are kept.
    /// </summary>
    private List<IDownloadInfo> downloadInfo;
    private InAppProduct? _inAppProduct;
    private readonly string? productIdentifier;
    private List<string>? supportedVehicles;
    private readonly bool usesSharedDatabase;
    private readonly bool isDownloadable;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public InAppProductViewModel(string? productIdentifier, bool usesSharedDatabase, bool isDownloadable)
    {
        this.productIdentifier = productIdentifier;
        this.usesSharedDatabase = usesSharedDatabase;
        this.isDownloadable = isDownloadable;

        downloadInfo = new List<IDownloadInfo>();
    }

    private InAppProduct? Product { [MethodImpl(MethodImplOptions.NoInlining)] get => _inAppProduct; }
    public bool IsProductSet { [MethodImpl(MethodImplOptions.NoInlining)] get => Product is not null; }
    public string? Title { [MethodImpl(MethodImplOptions.NoInlining)] get => Product?.Title; }
    public string? Description { [MethodImpl(MethodImplOptions.NoInlining)] get => Product?.Description; }
    public string? FormattedDownloadStatusString { [MethodImpl(MethodImplOptions.NoInlining)] get => string.Empty; }
    public float DownloadPercentage { [MethodImpl(MethodImplOptions.NoInlining)] get => 0.0F; }
    public string? DownloadContentVersion { [MethodImpl(MethodImplOptions.NoInlining)] get => Product?.DownloadContentVersion; }
    public string? CurrentContentVersion { [MethodImpl(MethodImplOptions.NoInlining)] get => Product?.CurrentContentVersion; }
    public string? FormattedPrice { [MethodImpl(MethodImplOptions.NoInlining)] get => Product?.FormattedPrice; }
    /// <summary>
    /// Uses the store product's identifier once one is set, and falls back to the constructor's
    /// identifier before that.
    /// </summary>
    public string? ProductIdentifier { [MethodImpl(MethodImplOptions.NoInlining)] get => Product is not null ? Product!.ProductIdentifier : productIdentifier; }
    public List<string>? SupportedVehicles { [MethodImpl(MethodImplOptions.NoInlining)] get => supportedVehicles; [MethodImpl(MethodImplOptions.NoInlining)] internal set => supportedVehicles = value; }
    /// <summary>
    /// The same fallback applies here: the product's own flag wins, otherwise the value given at
    /// construction is used.
    /// </summary>
    public bool IsDownloadable { [MethodImpl(MethodImplOptions.NoInlining)] get => Product?.IsDownloadable ?? isDownloadable; }
    public bool UsesSharedDatabase { [MethodImpl(MethodImplOptions.NoInlining)] get => usesSharedDatabase; }
    public bool CanStartDownload { [MethodImpl(MethodImplOptions.NoInlining)] get => true; }
    public bool HasActiveDownloads { [MethodImpl(MethodImplOptions.NoInlining)] get => false; }
    public bool HasActiveOrCancelStartedDownloads { [MethodImpl(MethodImplOptions.NoInlining)] get => false; }
    public bool HasFailedDownloads { [MethodImpl(MethodImplOptions.NoInlining)] get => false; }
    public bool HasWaitingDownloads { [MethodImpl(MethodImplOptions.NoInlining)] get => false; }
    public bool HasFailedCanceledOrPausedDownloads { [MethodImpl(MethodImplOptions.NoInlining)] get => false; }
    /// <summary>
    /// Each purchase property checks IsProductSet first, so with no product it returns false
    /// instead of dereferencing null.
    /// </summary>
    public bool WasPurchasedButNotDownloaded { [MethodImpl(MethodImplOptions.NoInlining)] get => IsProductSet && _inAppProduct!.WasPurchasedButNotDownloaded; }
    public bool WasPurchasedAndNewContentDownloadIsAvailable { [MethodImpl(MethodImplOptions.NoInlining)] get => IsProductSet && _inAppProduct!.WasPurchasedAndNewContentDownloadIsAvailable; }
    public bool DidPurchaseVerifyFail { [MethodImpl(MethodImplOptions.NoInlining)] get => IsProductSet && _inAppProduct!.DidPurchaseVerifyFail; }
    public bool WasPurchasedButDoesNotRequireDownloadOrUpdate { [MethodImpl(MethodImplOptions.NoInlining)] get => IsProductSet && _inAppProduct!.WasPurchasedButDoesNotRequireDownloadOrUpdate; }
    public bool WasPurchased { [MethodImpl(MethodImplOptions.NoInlining)] get => IsProductSet && _inAppProduct!.WasPurchased; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetInAppProduct(InAppProduct? product) => _inAppProduct = product;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void CreateNewDownloadInfo() => downloadInfo!.Add(new DownloadInfo(this));

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void AddDownloadInfo(IDownloadInfo info) => downloadInfo!.Add(info);

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void StopAllDownloads() { }
}
