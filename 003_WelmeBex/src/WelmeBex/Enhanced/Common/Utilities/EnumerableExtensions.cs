/*
 * Sequence helpers: TakeChunk slices by skip and take counts, so skip 2 and take 3 yield indices 2
 * to 4; Yield wraps one item as a sequence.
 */
using System.Collections.Generic;
using System.Linq;

namespace WelmeBex.Enhanced.Common.Utilities;

public static class EnumerableExtensions
{
    public static IEnumerable<TSource> TakeChunk<TSource>(IEnumerable<TSource> source, int elementsToSkip, int elementsToTake) =>
        source.Take(elementsToSkip..(elementsToSkip + elementsToTake));

    /// <summary>
    /// The item as a sequence of one.
    /// </summary>
    public static IEnumerable<TSource> Yield<TSource>(this TSource item)
    {
        yield return item;
    }
}
