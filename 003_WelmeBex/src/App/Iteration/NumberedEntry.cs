/*
 * Defines NumberedEntry, a RegistryEntry with a number and a secondary flag, whose unique key is
 * derived from its address and number.
 */
using System.Diagnostics;

namespace App.Iteration
{
    public partial class NumberedEntry : RegistryEntry
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly int number;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool isSecondary;

        /// <summary>
        /// The key is built by mfj(address, number) in the base call, before the fields here are
        /// set; secondary defaults to false.
        /// </summary>
        internal NumberedEntry(
            string name, int address, int number,
            bool retrieveOnlyOnce, ab.Formula requestData,
            Diagnostics.EntryLevel interestLevel,
            Configuration3.MeasureKind decoder, Measurement idGenerator, bool secondary = false)
            : base(name, address, retrieveOnlyOnce, requestData, interestLevel,
                  decoder, idGenerator, mfj(address, number))
        {
            this.number = number;
            isSecondary = secondary;
        }
    }
}
