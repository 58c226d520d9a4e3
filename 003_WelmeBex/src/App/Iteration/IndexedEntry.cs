/*
 * Defines IndexedEntry, a RegistryEntry at High level with no request formula, built through the
 * protected base constructor.
 */
namespace App.Iteration
{
    public class IndexedEntry : RegistryEntry
    {
        internal IndexedEntry(string name, int address, Configuration3.MeasureKind decoder,
            Measurement id, ParameterKey uniqueIdGenerator)
            : base(name, address, true,
                  Diagnostics.EntryLevel.High, decoder, id, uniqueIdGenerator)
        { }
    }
}
