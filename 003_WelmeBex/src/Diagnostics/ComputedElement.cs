/*
 * Diagnostic element whose two bands are derived from a code and the minimum, maximum and last
 * values, with support decided from the lower band at construction.
 */
namespace Diagnostics
{
    public partial class ComputedElement : DiagnosticElement
    {
        private readonly bool shouldBeSupported;
        private readonly int code;
        private readonly ThresholdBand lowerBand;
        private readonly ThresholdBand upperBand;
        private readonly double minValue;
        private readonly double maxValue;
        private readonly double lastValue;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private readonly ParameterId parameterId;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private readonly DiagnosticContext context;
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private readonly bool isExtended;

        /// <summary>
        /// The description comes from DescribeContext(context), and the element is never
        /// manufacturer-defined, so its category text comes from DescribeCategory.
        /// </summary>
        internal ComputedElement(ParameterId parameterId, DiagnosticContext context, DiagnosticCategory category, int code, double minValue, double maxValue, double lastValue, bool isExtended)
            : base(DescribeContext(context), category)
        {
            this.parameterId = parameterId;
            this.context = context;
            this.code = code;

            // ElementFactory fills both readonly bands through out parameters, which is allowed
            // only inside a constructor. This call must come before the support check below reads
            // lowerBand.
            ElementFactory.CreateBands(code, minValue, maxValue, lastValue, out this.lowerBand, out this.upperBand);

            // Only the lower band decides support, using the shared tolerance, so a lower band
            // with value 3 and bounds 0 and 3 gives true.
            this.shouldBeSupported = this.lowerBand.Value >= this.lowerBand.Minimum - Tolerance
                                     && this.lowerBand.Value <= this.lowerBand.Maximum + Tolerance;
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.lastValue = lastValue;
            this.isExtended = isExtended;
        }
    }
}
