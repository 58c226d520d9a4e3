/*
 * Holds two byte arrays, both null until assigned.
 */
using System.Diagnostics;

namespace Model
{
    internal class BufferPair
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte[] firstBuffer;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte[] secondBuffer;
    }
}
