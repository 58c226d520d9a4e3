/*
 * Defines ComputedEntry, a RegistryEntry whose units are built from a value factory rather than
 * from a MeasureKind.
 */
namespace App.Iteration
{
    public class ComputedEntry : RegistryEntry
    {
        private readonly string internalName;

        /// <summary>
        /// friendlyName becomes the entry's name and name is kept in internalName. The base
        /// constructor leaves the units unset, so acru is filled by UnitSystem.jtz from decoderV2
        /// and the decoder's acmh and acmg.
        /// </summary>
        public ComputedEntry(string friendlyName,
            string name, int address,
            Configuration3.NamePair decoder, Measurement idGenerator,
            Configuration3.ValueFactory decoderV2, ParameterKey uniqueIdGenerator)
            : base(
                  friendlyName, address, true, Diagnostics.EntryLevel.Unknown,
                  idGenerator, uniqueIdGenerator)
        {
            internalName = name;
            acru = Configuration3.UnitSystem.jtz(
                decoderV2,
                decoder.acmh, decoder.acmg);
        }
    }
}
