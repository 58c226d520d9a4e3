using WelmeBex.Utilities;
using WelmeBex.Utilities.DebugLogger;

using Plugin.InAppBilling;

using System.ComponentModel;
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

    public required string Name { [MethodImpl(MethodImplOptions.NoInlining)] init => name = value; }
    public required string Description { [MethodImpl(MethodImplOptions.NoInlining)] init => description = value; }
    public required List<InAppProductViewModel> Products { [MethodImpl(MethodImplOptions.NoInlining)] init => products = value; }
    public required string Restrictions { [MethodImpl(MethodImplOptions.NoInlining)] init => restrictions = value; }
    /// <summary>
    /// Empty and null restrictions both count as none.
    /// </summary>
    public bool HasRestrictions { [MethodImpl(MethodImplOptions.NoInlining)] get => !string.IsNullOrEmpty(restrictions); }
    public required bool UsesSharedDatabase { [MethodImpl(MethodImplOptions.NoInlining)] init => usesSharedDatabase = value; }
    public required bool HasDownloadableContent { [MethodImpl(MethodImplOptions.NoInlining)] init => hasDownloadableContent = value; }
    /// <summary>
    /// Sums the vehicle counts over all products. Every product must have SupportedVehicles set, or
    /// this throws; an empty product list gives 0.
    /// </summary>
    public int TotalNumberOfSupportedVehicles { [MethodImpl(MethodImplOptions.NoInlining)] get => products!.Sum(x => x.SupportedVehicles!.Count); }

    /// <summary>
    /// Write-only from inside the assembly; nothing in this class reads it.
    /// </summary>
    internal bool AreProductsLoadedFromStore { [MethodImpl(MethodImplOptions.NoInlining)] set => areProductsLoadedFromStore = value; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public InAppProductCategoryViewModel() { }
}
