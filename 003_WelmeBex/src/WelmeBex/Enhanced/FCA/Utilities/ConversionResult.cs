namespace WelmeBex.Enhanced.FCA.Utilities
{
    /// <summary>
    /// Holds a converted numeric value with the text shown for its state.
    /// </summary>
    internal class ConversionResult
    {
        private double value;
        private string stateDisplay;

        /// <summary>
        /// Write-only, so callers can set the value here but cannot read it back.
        /// </summary>
        public double Value
        {
            set { }
        }

        public string StateDisplay
        {
            set { }
        }
    }
}
