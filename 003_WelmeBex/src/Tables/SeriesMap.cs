/*
 * Maps each parameter id to a list of byte samples, so one parameter can hold many samples.
 */
namespace Tables {
    using Diagnostics;

    internal class SeriesMap : System.Collections.Generic.Dictionary<ParameterId, SampleList> {
        internal SeriesMap() {
        }

        internal SeriesMap(int capacity) : base(capacity) {
        }
    }
}
