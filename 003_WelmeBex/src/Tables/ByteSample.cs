/*
 * A byte sample built from any byte list, which is passed straight to its base.
 */
namespace Tables {
    using Diagnostics;
    using System.Collections.Generic;

    internal class ByteSample : ByteFrameHolder {
        internal ByteSample(IList<byte> bytes) : base(bytes) {
        }
    }
}
