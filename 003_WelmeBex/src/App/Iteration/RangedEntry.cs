/*
 * Defines RangedEntry, a NumberedEntry that also holds an integer value, a text and a value rule.
 */
using System.Diagnostics;

namespace App.Iteration
{
    public partial class RangedEntry : NumberedEntry
    {
        private readonly int rangeValue;
        private readonly string rangeText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ValueRule rule;

        /// <summary>
        /// The remaining arguments go to NumberedEntry, so secondary is false and the key comes
        /// from the address and number; actd is reset to the default ValueRule.
        /// </summary>
        internal RangedEntry(
            string name, int address, int number,
            bool retrieveOnlyOnce, ab.Formula requestData,
            Diagnostics.EntryLevel interestLevel, Configuration3.MeasureKind decoder, Measurement idGenerator,
            int value, string text)
            : base(name, address, number,
                  retrieveOnlyOnce, requestData,
                  interestLevel, decoder, idGenerator)
        {
            rangeValue = value;
            rangeText = text;
            actd = default(ValueRule);
        }
    }
}
