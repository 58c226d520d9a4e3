/*
 * Maps integer keys to read-only byte memory, starting with a given capacity.
 */
namespace Buffers {
    using System;
    using System.Collections.Generic;

    internal class ByteBufferMap : Dictionary<int, ReadOnlyMemory<byte>> {
        internal ByteBufferMap(int capacity) : base(capacity) {
        }
    }
}
