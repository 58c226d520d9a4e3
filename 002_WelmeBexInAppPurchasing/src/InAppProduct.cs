using Plugin.InAppBilling;

using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace WelmeBex.InAppPurchasing;

/// <summary>
/// Represents an in-app purchasable product.
/// </summary>
/// <remarks>
/// This class wraps the concept of an in-app purchasable product and associates is to other information required by this library.
/// </remarks>
[SupportedOSPlatform("android21.0")]
[SupportedOSPlatform("ios10.0")]
[SupportedOSPlatform("maccatalyst10.0")]
[SupportedOSPlatform("windows")]
public class InAppProduct : InAppProductBase
{
    /// <summary>
    /// Store metadata below is read live from this object on every access, never cached.
    /// </summary>
    private readonly InAppBillingProduct product;

    /// <summary>
    /// Private, so instances come only from code inside this class; it pairs a store product with
    /// provider-backed purchase and download state.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private InAppProduct(InAppBillingProduct product, IProductInformationProvider productInformationProvider, bool isDownloadable, string downloadVersion)
        : base(productInformationProvider, isDownloadable, downloadVersion)
        => this.product = product;

    /// <summary>
    /// Pairs a product that the store listed with the provider's purchase and download state.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static InAppProduct FromStoreProduct(InAppBillingProduct product, IProductInformationProvider productInformationProvider, bool isDownloadable, string downloadVersion)
        => new InAppProduct(product, productInformationProvider, isDownloadable, downloadVersion);

    private InAppBillingProduct Product { [MethodImpl(MethodImplOptions.NoInlining)] get => product; }

    /// <summary>
    /// Identifier, title, description and price come straight from the store's localized values, so
    /// their text follows the store's locale.
    /// </summary>
    public override string ProductIdentifier { [MethodImpl(MethodImplOptions.NoInlining)] get => product.ProductId; }
    public override string Title { [MethodImpl(MethodImplOptions.NoInlining)] get => product.LocalizedTitle; }
    public override string Description { [MethodImpl(MethodImplOptions.NoInlining)] get => product.LocalizedDescription; }
    public override string FormattedPrice { [MethodImpl(MethodImplOptions.NoInlining)] get => product.LocalizedPrice; }
}
