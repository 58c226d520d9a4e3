/*
 * Stores a value, its lower and upper bounds and a label, all unchanged after construction.
 */
namespace Diagnostics
{
    /// <summary>
    /// A value with its lower and upper bounds.
    /// </summary>
    public class ThresholdBand
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly double value;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly double minimum;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly double maximum;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string label;

        /// <summary>
        /// Internal, so bands are built only within the assembly. Nothing here orders minimum and
        /// maximum or tests the value against them.
        /// </summary>
        internal ThresholdBand(double value, double minimum, double maximum, string label)
        {
            this.value = value;
            this.minimum = minimum;
            this.maximum = maximum;
            this.label = label;
        }
    }
}
