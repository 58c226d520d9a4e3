/*
 * Diagnostic element that passes when a measured value stays on the allowed side of a single
 * limit, within the shared tolerance.
 */
namespace Diagnostics
{
    public partial class LimitElement : DiagnosticElement
    {
        private readonly bool hasPassed;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly int code;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly LimitDirection direction;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly double limitValue;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly double measuredValue;

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="LimitElement"/> class.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="code">The code.</param>
        /// <param name="direction">The limit direction.</param>
        /// <param name="measuredValue">The measured value.</param>
        /// <param name="limitValue">The limit value.</param>
        public LimitElement(DiagnosticCategory category, int code, LimitDirection direction, double measuredValue, double limitValue)
            : base(DescribeCode(code), category, true)
        {
            // The base is told the element is manufacturer-defined, so its category text is always
            // the fixed manufacturer text. These assignments come before the pass test below runs.
            this.code = code;
            this.direction = direction;
            this.measuredValue = measuredValue;
            this.limitValue = limitValue;

            // With Minimum, the element passes when measured >= limit - 1e-07, so limit 10 and
            // measured 9.99999995 passes. Any other direction is checked as a maximum, where
            // measured 10.00000005 against limit 10 passes and 10.001 fails.
            if (this.Direction == LimitDirection.Minimum)
            {
                this.hasPassed = this.MeasuredValue >= this.LimitValue - Tolerance;
            }
            else
            {
                this.hasPassed = this.MeasuredValue <= this.LimitValue + Tolerance;
            }
        }
        #endregion
    }
}
