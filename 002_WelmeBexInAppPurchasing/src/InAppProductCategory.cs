/*
 * A mutable holder for category data: name, description, product list, restrictions text and a
 * shared-database flag. It is filled either by the five-argument constructor or through the
 * set-only properties.
 */
using System.Runtime.CompilerServices;

namespace WelmeBex.InAppPurchasing;

public class InAppProductCategory
{
    private string? name;
    private string? description;
    private List<InAppProduct>? products;
    private string? restrictions;
    private bool usesSharedDatabase;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public InAppProductCategory() { }

    /// <summary>
    /// Routes each argument through its property setter, so both ways of building store values
    /// identically. Null is accepted for every reference argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public InAppProductCategory(string? name, string? description, List<InAppProduct>? products, string? restrictions, bool usesSharedDatabase)
    {
        Name = name;
        Description = description;
        Products = products;
        Restrictions = restrictions;
        UsesSharedDatabase = usesSharedDatabase;
    }

    public string? Name { [MethodImpl(MethodImplOptions.NoInlining)] set => name = value; }
    public string? Description { [MethodImpl(MethodImplOptions.NoInlining)] set => description = value; }
    /// <summary>
    /// Stores the caller's list reference, not a copy, so later changes to that list show through
    /// here.
    /// </summary>
    public List<InAppProduct>? Products { [MethodImpl(MethodImplOptions.NoInlining)] set => products = value; }
    public string? Restrictions { [MethodImpl(MethodImplOptions.NoInlining)] set => restrictions = value; }
    public bool UsesSharedDatabase { [MethodImpl(MethodImplOptions.NoInlining)] set => usesSharedDatabase = value; }
}
