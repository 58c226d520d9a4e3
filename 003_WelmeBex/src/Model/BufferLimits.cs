/*
 * Fixed buffer bounds from 125000 to 500000; the maximum is four times the minimum.
 */
namespace Model
{
    internal static class BufferLimits
    {
        internal static readonly int MinimumBufferSize = 125000;

        internal static readonly int MaximumBufferSize = 500000;
    }
}
