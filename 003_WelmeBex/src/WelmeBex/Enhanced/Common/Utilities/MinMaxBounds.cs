/*
 * Holds a read-only pair of numeric lower and upper bounds.
 */
namespace WelmeBex.Enhanced.Common.Utilities;

internal struct MinMaxBounds
{
    readonly double min;
    readonly double max;

    internal double Min => min;
    internal double Max => max;
}
