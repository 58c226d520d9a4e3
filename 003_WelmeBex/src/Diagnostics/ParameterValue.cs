/*
 * Pairs a parameter definition with a current numeric value and its text form.
 */
namespace Diagnostics
{
    /// <summary>
    /// Parameter value
    /// </summary>
    public class ParameterValue
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly ParameterDefinition definition;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private double value;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string text;

        #region constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterValue"/> class
        /// </summary>
        /// <param name="definition">The parameter definition</param>
        internal ParameterValue(ParameterDefinition definition)
        {
            // Only the definition is set here. value starts at 0 and text at null until assigned,
            // and both fields stay writable.
            this.definition = definition;
        }
        #endregion
    }
}
