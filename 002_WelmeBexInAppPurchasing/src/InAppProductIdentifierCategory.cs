/*
 * Immutable description of a product category by identifiers only: name, description, product
 * identifiers, restrictions text and two flags. InAppProductCategoryViewModel reads it to build
 * one product view model per identifier and passes both flags on to each.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace WelmeBex.InAppPurchasing;

public class InAppProductIdentifierCategory
{
    private readonly string? name;
    private readonly string? description;
    private readonly ReadOnlyCollection<string>? productIdentifiers;
    private readonly string? restrictions;
    private readonly bool usesSharedDatabase;
    private readonly bool hasDownloadableContent;

    /// <summary>
    /// The parameter order puts hasDownloadableContent before usesSharedDatabase, which differs
    /// from the field order. Positional callers must match the parameters.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public InAppProductIdentifierCategory(string? name,
                                          string? description,
                                          List<string>? productIdentifiers,
                                          string? restrictions,
                                          bool hasDownloadableContent,
                                          bool usesSharedDatabase)
    {
        this.name = name;
        this.description = description;
        // Wraps the caller's list without copying. The identifiers cannot be changed through this
        // class, but changes the caller makes to its own list still appear. A null list makes the
        // ReadOnlyCollection constructor throw ArgumentNullException.
        this.productIdentifiers = new ReadOnlyCollection<string>(productIdentifiers!);
        this.restrictions = restrictions;
        this.usesSharedDatabase = usesSharedDatabase;
        this.hasDownloadableContent = hasDownloadableContent;
    }

    public string? Name { [MethodImpl(MethodImplOptions.NoInlining)] get => name; }
    public string? Description { [MethodImpl(MethodImplOptions.NoInlining)] get => description; }
    public ReadOnlyCollection<string>? ProductIdentifiers { [MethodImpl(MethodImplOptions.NoInlining)] get => productIdentifiers; }
    public string? Restrictions { [MethodImpl(MethodImplOptions.NoInlining)] get => restrictions; }
    public bool UsesSharedDatabase { [MethodImpl(MethodImplOptions.NoInlining)] get => usesSharedDatabase; }
    public bool HasDownloadableContent { [MethodImpl(MethodImplOptions.NoInlining)] get => hasDownloadableContent; }
}
