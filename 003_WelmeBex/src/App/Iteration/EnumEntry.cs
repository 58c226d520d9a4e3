/*
 * Defines EnumEntry, a RegistryEntry built from a single EnumValue.
 */
using System.Diagnostics;

namespace App.Iteration
{
    public class EnumEntry : RegistryEntry
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly EnumValue enumValue;
        /// <summary>
        /// The name is value.ToString() and the address is the value as an int, at High level, with
        /// no request formula and an EnumResolver for the value.
        /// </summary>
        internal EnumEntry(
            EnumValue value, Configuration3.MeasureKind decoder, ParameterKey uniqueIdGenerator)
            : base(value.ToString(), (int)value, true,
                  Diagnostics.EntryLevel.High, decoder,
                  new EnumResolver(value), uniqueIdGenerator)
        {
            enumValue = value;
        }
    }
}
