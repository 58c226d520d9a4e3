/*
 * Pairs a converted numeric value with a display string describing its state, both held in plain
 * read/write properties.
 */
namespace WelmeBex.Enhanced.FCA.Utilities
{
    internal class ConversionResult
    {
        private double value;
        private string stateDisplay;

        public double Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public string StateDisplay
        {
            get { return stateDisplay; }
            set { stateDisplay = value; }
        }
    }
}
