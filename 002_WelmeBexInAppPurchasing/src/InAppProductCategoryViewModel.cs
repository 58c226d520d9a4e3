/*
 * Turns an InAppProductIdentifierCategory into a view model for display. It copies the category
 * fields, creates one InAppProductViewModel per product identifier, and fills each product's
 * vehicle list from EnhancedDiagnosticProductHelper metadata. The parameterless constructor relies
 * on the required init properties instead. HasRestrictions and TotalNumberOfSupportedVehicles are
 * recomputed from the stored fields on each read.
 */
using WelmeBex.Utilities;

using Plugin.InAppBilling;

using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace WelmeBex.InAppPurchasing;

[SupportedOSPlatform("android21.0")]
[SupportedOSPlatform("ios10.0")]
[SupportedOSPlatform("maccatalyst10.0")]
[SupportedOSPlatform("windows")]
public class InAppProductCategoryViewModel
{
    private readonly string? name;
    private readonly string? description;
    private readonly List<InAppProductViewModel>? products;
    private readonly string? restrictions;
    private readonly bool usesSharedDatabase;
    private readonly bool hasDownloadableContent;
    private bool areProductsLoadedFromStore;

    public required string Name { [MethodImpl(MethodImplOptions.NoInlining)] get => name!; [MethodImpl(MethodImplOptions.NoInlining)] init => name = value; }
    public required string Description { [MethodImpl(MethodImplOptions.NoInlining)] get => description!; [MethodImpl(MethodImplOptions.NoInlining)] init => description = value; }
    public required List<InAppProductViewModel> Products { [MethodImpl(MethodImplOptions.NoInlining)] get => products!; [MethodImpl(MethodImplOptions.NoInlining)] init => products = value; }
    public required string Restrictions { [MethodImpl(MethodImplOptions.NoInlining)] get => restrictions!; [MethodImpl(MethodImplOptions.NoInlining)] init => restrictions = value; }
    public bool HasRestrictions { [MethodImpl(MethodImplOptions.NoInlining)] get => !string.IsNullOrEmpty(restrictions); }
    public required bool UsesSharedDatabase { [MethodImpl(MethodImplOptions.NoInlining)] get => usesSharedDatabase; [MethodImpl(MethodImplOptions.NoInlining)] init => usesSharedDatabase = value; }
    public required bool HasDownloadableContent { [MethodImpl(MethodImplOptions.NoInlining)] get => hasDownloadableContent; [MethodImpl(MethodImplOptions.NoInlining)] init => hasDownloadableContent = value; }
    /// <summary>
    /// Needs every product's SupportedVehicles to be set, because the list is dereferenced without
    /// a null check. For example, products with 3 and 2 vehicles give 5.
    /// </summary>
    public int TotalNumberOfSupportedVehicles { [MethodImpl(MethodImplOptions.NoInlining)] get => products!.Sum(x => x.SupportedVehicles!.Count); }

    internal bool AreProductsLoadedFromStore { [MethodImpl(MethodImplOptions.NoInlining)] set => areProductsLoadedFromStore = value; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public InAppProductCategoryViewModel() { }

    /// <summary>
    /// A view model per product of the category, each knowing the vehicles that it covers.
    /// </summary>
    [SetsRequiredMembers]
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal InAppProductCategoryViewModel(InAppProductIdentifierCategory category)
    {
        name = category.Name;
        description = category.Description;
        restrictions = category.Restrictions;
        usesSharedDatabase = category.UsesSharedDatabase;
        hasDownloadableContent = category.HasDownloadableContent;
        // Each product view model receives the category's shared-database and downloadable flags.
        // The identifier list must not be null.
        products = category.ProductIdentifiers!.Select(productIdentifier => new InAppProductViewModel(productIdentifier, usesSharedDatabase, hasDownloadableContent)).ToList();
        // Runs only after all view models exist, filling in vehicles one product at a time.
        products.ForEach(UpdateProductViewModelIfNeededWithoutRaisingDownloadingStartedOrCancelled);
    }

    /// <summary>
    /// The number of products in the category.
    /// </summary>
    public int ProductCount { [MethodImpl(MethodImplOptions.NoInlining)] get => products!.Count; }

    /// <summary>
    /// Gives a product view model the vehicles of its product when it has none yet; no download
    /// event is raised.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void UpdateProductViewModelIfNeededWithoutRaisingDownloadingStartedOrCancelled(InAppProductViewModel productViewModel)
    {
        // Fills only a null list, so a repeated call never overwrites vehicles already set. If the
        // identifier has no metadata, the list stays null.
        if (productViewModel.SupportedVehicles is null
            && EnhancedDiagnosticProductHelper.GetProductMetadata(productViewModel.ProductIdentifier!) is { } metadata)
        {
            // Creates one entry per manufacturer, each prefixed by the minimum year. For example,
            // YearMin 2015 with manufacturers A and B gives "2015 A" and "2015 B".
            productViewModel.SupportedVehicles = metadata.Manufacturers.Select(manufacturer => $"{metadata.YearMin} {manufacturer}").ToList();
        }
    }
}
