using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WelmeBex.OBD2;

/// <summary>
/// This class is used to create a collection of items at the granularity of individual ECU's on the vehicle.
/// </summary>
/// <typeparam name="T">The type of item in the collection.</typeparam>
public class CollectionByEcu<T> : IEnumerable<KeyValuePair<EcuId, List<T>>>
{
    /// <summary>
    /// Each ECU Id maps to its own list, which keeps insertion order and may hold duplicates, so
    /// one item can appear several times for the same ECU.
    /// </summary>
    private readonly Dictionary<EcuId, List<T>> itemsByEcuId = new Dictionary<EcuId, List<T>>();

    /// <summary>
    /// Gets a collection of all of the unique items, independent of the ECU or ECUs they are included for.
    /// </summary>
    /// <returns>A collection of all of the unique items.</returns>
    internal IEnumerable<T> AllUniqueItems => new HashSet<T>(itemsByEcuId.SelectMany(x => x.Value));

    /// <summary>
    /// Gets the number of unique ECU's in the collection.
    /// </summary>
    public int Count => itemsByEcuId.Count;

    /// <summary>
    /// Adds an item to the collection for the given ECU Id.
    /// </summary>
    /// <param name="ecuId">The ECU Id.</param>
    /// <param name="item">The item to add.</param>
    internal void Add(EcuId ecuId, T item)
    {
        // The list for an ECU is created on its first add, so Count only includes ECUs that have
        // had at least one item added.
        if (!itemsByEcuId.TryGetValue(ecuId, out var items))
        {
            items = new List<T>();
            itemsByEcuId.Add(ecuId, items);
        }

        items.Add(item);
    }

    /// <summary>
    /// Checks if the given item is a part of the collection, independent of the ECU or ECUs they are included for.
    /// </summary>
    /// <param name="item">The item to look for.</param>
    /// <returns><code>true</code> if the item exists in the collection, regardless of what ECU or ECUs it is included for.</returns>
    internal bool IsIncludedForAnyEcu(T item)
    {
        // This is a linear scan over every ECU's list, costing the total number of items on a
        // miss.
        foreach (var kvp in itemsByEcuId)
        {
            if (kvp.Value.Contains(item))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Checks if the collection contains the given item for the given ECU Id.
    /// </summary>
    /// <param name="ecuId">The ECU id to check within.</param>
    /// <param name="item">The item to look for.</param>
    /// <returns>True if the item exists in the collection for the given ECU Id; otherwise, false.</returns>
    internal bool Contains(EcuId ecuId, T item)
    {
        // An ECU that has no list gives false without creating an entry.
        return
            itemsByEcuId.TryGetValue(ecuId, out var items) &&
            items.Contains(item);
    }

    /// <summary>
    /// Tries to get the items for the given ECU Id.
    /// </summary>
    /// <param name="ecuId">The ECU Id.</param>
    /// <param name="items">When this method returns, contains the items for the given ECU Id, or <c>default</c> if the items are not found.</param>
    /// <returns><c>true</c> if the items are found for the given ECU Id, otherwise <c>false</c>.</returns>
    internal bool TryGetItems(EcuId ecuId, out List<T> items)
    {
        // The list handed back is the live list held by the collection, so changing it changes the
        // collection.
        return itemsByEcuId.TryGetValue(ecuId, out items);
    }

    /// <summary>
    /// Adds a range of items to the collection.
    /// </summary>
    /// <param name="ecuId">The ECU Id.</param>
    /// <param name="itemsToAdd">The items to be added.</param>
    internal void AddRange(EcuId ecuId, IEnumerable<T> itemsToAdd)
    {
        // An empty itemsToAdd still creates an empty list for the ECU, which raises Count by one.
        if (!itemsByEcuId.TryGetValue(ecuId, out var items))
        {
            items = new List<T>();
            itemsByEcuId.Add(ecuId, items);
        }

        items.AddRange(itemsToAdd);
    }

    public IEnumerator<KeyValuePair<EcuId, List<T>>> GetEnumerator()
    {
        // This enumerates the live dictionary, so adding to the collection while enumerating makes
        // the enumerator throw.
        return itemsByEcuId.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
