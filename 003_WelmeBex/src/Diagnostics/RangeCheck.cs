/*
 * A single range check of a value against a minimum and a maximum, whose in-range result is worked
 * out once when the check is created.
 */
namespace Diagnostics
{
    /// <summary>
    /// Range check
    /// </summary>
    public class RangeCheck
    {

        private const int Decimal = 4;
        private readonly DiagnosticCategory category;
        private readonly string categoryDescription;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string description;
        private readonly double value;
        private readonly double minimum;
        private readonly double maximum;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly bool shouldBeSupported;

        /// <summary>
        /// Initializes a new instance of the <see cref="RangeCheck"/> class.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="description">The description.</param>
        /// <param name="value">The value.</param>
        /// <param name="minimum">The minimum.</param>
        /// <param name="maximum">The maximum.</param>
        public RangeCheck(DiagnosticCategory category, string description, double value, double minimum, double maximum)
        {
            this.category = category;
            // Uses the same category text that DiagnosticElement gives to elements that are not
            // manufacturer-defined.
            this.categoryDescription = DiagnosticElement.DescribeCategory(category);
            this.description = description;
            this.value = value;
            this.minimum = minimum;
            this.maximum = maximum;
            // True when the value lies within [minimum - 1e-07, maximum + 1e-07], so with bounds 0
            // and 100 the value 100.00000005 passes and 100.001 fails. The bounds are not checked
            // for order, so a minimum more than 2e-07 above the maximum always yields false.
            this.shouldBeSupported = this.value >= this.minimum - DiagnosticElement.Tolerance && this.value <= this.maximum + DiagnosticElement.Tolerance;
        }
    }
}
