/*
 * Defines StandardEntry, a RegistryEntry built through the base constructor that takes a request
 * formula and converts its MeasureKind decoder into units.
 */
namespace App.Iteration
{
    public class StandardEntry : RegistryEntry
    {
        internal StandardEntry(
            string name, int address, int index,
            bool retrieveOnlyOnce, ab.Formula requestData,
            Diagnostics.EntryLevel interestLevel, Configuration3.MeasureKind decoder,
            Measurement idGenerator, ParameterKey uniqueIdGenerator)
            : base(name, address,
            retrieveOnlyOnce, requestData,
            interestLevel, decoder,
            idGenerator, uniqueIdGenerator)
        {
        }
    }
}
