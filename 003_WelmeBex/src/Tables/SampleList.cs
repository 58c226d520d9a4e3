/*
 * List of byte samples. The single-sample constructor sizes the list to one and adds that sample.
 */
namespace Tables {
    using System.Collections.Generic;

    internal class SampleList : List<ByteSample> {
        internal SampleList(int capacity) : base(capacity) {
        }

        internal SampleList(ByteSample sample) : base(1)
        {
            base.Add(sample);
        }
    }
}
