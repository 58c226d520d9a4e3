/*
 * Abstract base for a bitmask: a byte array of bits, how many entries it covers, an identifier and
 * a code. Subclasses decide through IsBitSet how an index maps onto the bits and choose how the
 * mask is written as text.
 */
using System.Diagnostics;

namespace Storage
{
    internal abstract partial class Bitmask
    {
        /// <summary>
        /// Loop bound for the text forms, which visit indexes 0 to count - 1. The constructor takes
        /// it as given, so callers keep it consistent with bits.
        /// </summary>
        protected readonly int count;

        protected readonly byte[] bits;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int identifier;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ushort code;

        internal abstract bool IsBitSet(int index);

        /// <summary>
        /// Stores all four values as passed. The bits array is kept by reference, not copied.
        /// </summary>
        internal Bitmask(int identifier, ushort code, int count, byte[] bits)
        {
            this.identifier = identifier;
            this.code = code;
            this.count = count;
            this.bits = bits;
        }
    }
}
