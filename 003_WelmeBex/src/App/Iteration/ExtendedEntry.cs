/*
 * Defines ExtendedEntry, a RegistryEntry identified by a peid string and a path rather than an
 * address, with a label and an entry kind. Its two constructors differ only in whether they take a
 * MeasureKind decoder or a finished UnitSystem.
 */
using System.Diagnostics;

namespace App.Iteration
{
    public class ExtendedEntry : RegistryEntry
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string label;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string peid;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string path;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly EntryKind kind;

        /// <summary>
        /// Starts false for every new entry.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool resolved = false;

        /// <summary>
        /// Address is 0, retrieve-once is set and the level is VeryLow. The label text goes into
        /// the base's acrq through a cast, so the label field here is not set.
        /// </summary>
        internal ExtendedEntry(
            string name,
            string labelText, string pathText,
            string peid, ab.Formula requestData, Configuration3.MeasureKind decoder, Measurement idGenerator, ParameterKey uniqueIdGenerator,
            EntryKind entryKind)
            : base(name, 0, true, requestData,
                  Diagnostics.EntryLevel.VeryLow, decoder, idGenerator, uniqueIdGenerator)
        {
            this.peid = peid;
            path = pathText;
            ((RegistryEntry)this).acrq = labelText;
            kind = entryKind;
        }

        /// <summary>
        /// Same as the constructor above, except that the units are passed through without
        /// conversion.
        /// </summary>
        internal ExtendedEntry(
            string name,
            string labelText, string pathText,
            string peid, ab.Formula requestData, Configuration3.UnitSystem units, Measurement idGenerator, ParameterKey uniqueIdGenerator,
            EntryKind entryKind)
            : base(name, 0, true, requestData,
                  Diagnostics.EntryLevel.VeryLow, units, idGenerator, uniqueIdGenerator)
        {
            this.peid = peid;
            path = pathText;
            ((RegistryEntry)this).acrq = labelText;
            kind = entryKind;
        }
    }
}
