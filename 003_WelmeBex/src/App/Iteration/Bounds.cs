/*
 * Holds a fixed minimum and maximum as doubles. The constructor stores them as given, with no
 * check that the minimum is below the maximum.
 */
namespace App.Iteration {
    using System.Diagnostics;

    public class Bounds {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly double minimum;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly double maximum;

        public Bounds(double minimum, double maximum)
        {
            this.minimum = minimum;
            this.maximum = maximum;
        }
    }
}
