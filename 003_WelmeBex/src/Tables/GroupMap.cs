/*
 * Maps each parameter id to a single byte sample, so each parameter has at most one sample.
 */
namespace Tables {
    using Diagnostics;

    internal class GroupMap : System.Collections.Generic.Dictionary<ParameterId, ByteSample> {
        internal GroupMap() {
        }

        internal GroupMap(int capacity) : base(capacity) {
        }
    }
}
