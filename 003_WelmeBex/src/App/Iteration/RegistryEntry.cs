/*
 * Defines RegistryEntry, the abstract base for diagnostic entries. Each entry has a name, an
 * address, a retrieve-once flag, an optional request formula, an interest level, units, a
 * measurement and a unique key; subclasses supply Title and Kind. The constructors differ in how
 * units arrive: converted from a MeasureKind by QuantityCatalog.kbw, passed in as a UnitSystem, or
 * left for the subclass to set. Static state shared by all entries includes a catalog, parameter
 * sets, entry collections, a default provider and two factory maps.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace App.Iteration
{
    public abstract partial class RegistryEntry
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string nameValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int addressValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool onlyOnce;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ab.Formula request;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Diagnostics.EntryLevel level;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Configuration3.UnitSystem unitSystem;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Measurement measurement;

        private ParameterKey uniqueKey;

        public abstract string Title
        {
            get;
        }

        public abstract EntryKind Kind
        {
            get;
        }

        /// <summary>
        /// Chains to the formula constructor with no request formula, for subclasses that have
        /// none.
        /// </summary>
        protected RegistryEntry(
            string name, int address, bool retrieveOnlyOnce,
            Diagnostics.EntryLevel interestLevel, Configuration3.MeasureKind decoder,
            Measurement idGenerator, ParameterKey uniqueIdGenerator)
            : this(name, address, retrieveOnlyOnce, (ab.Formula)null, interestLevel, decoder, idGenerator, uniqueIdGenerator)
        {
        }

        /// <summary>
        /// Units are derived from the decoder through kbw during construction.
        /// </summary>
        internal RegistryEntry(
            string name, int address,
            bool retrieveOnlyOnce,
            ab.Formula requestData,
            Diagnostics.EntryLevel interestLevel,
            Configuration3.MeasureKind decoder,
            Measurement idGenerator, ParameterKey uniqueIdGenerator)
        {
            acrn = name;
            acro = address;
            onlyOnce = retrieveOnlyOnce;
            request = requestData;
            acrt = interestLevel;
            acrv = idGenerator;
            uniqueKey = uniqueIdGenerator;
            acru = Configuration3.QuantityCatalog.kbw(decoder);
        }

        /// <summary>
        /// Takes a UnitSystem that is already built and uses it without conversion.
        /// </summary>
        internal RegistryEntry(
            string name, int address,
            bool retrieveOnlyOnce,
            ab.Formula requestData,
            Diagnostics.EntryLevel interestLevel,
            Configuration3.UnitSystem units,
            Measurement idGenerator, ParameterKey uniqueIdGenerator)
        {
            acrn = name;
            acro = address;
            onlyOnce = retrieveOnlyOnce;
            request = requestData;
            acrt = interestLevel;
            acrv = idGenerator;
            uniqueKey = uniqueIdGenerator;
            acru = units;
        }

        /// <summary>
        /// Sets neither the request nor the units, so request stays null and acru is left for the
        /// subclass to fill, as ComputedEntry does.
        /// </summary>
        internal RegistryEntry(
            string name, int address,
            bool retrieveOnlyOnce,
            Diagnostics.EntryLevel interestLevel,
            Measurement idGenerator, ParameterKey uniqueIdGenerator)
        {
            acrn = name;
            acro = address;
            onlyOnce = retrieveOnlyOnce;
            acrt = interestLevel;
            acrv = idGenerator;
            uniqueKey = uniqueIdGenerator;
        }

        /// <summary>
        /// Returns a string that represents this instance.
        /// </summary>
        /// <returns>
        /// A string that represents this instance.
        /// </returns>
        public override string ToString() => acrn;

        /// <summary>
        /// These static fields are shared by every entry and are created when the type initializes.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static readonly ItemCatalog
            catalog = new();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static readonly ParameterSet
            parameters = new();

        /// <summary>
        /// Created on the first read of Value; passing true makes creation thread-safe, so
        /// concurrent first reads get the same instance.
        /// </summary>
        private static readonly Lazy<ParameterSet2>
            lazyParameterSet = new(() => new(), true);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static readonly EnumEntryCollection
            enumEntries = new();

        private static readonly Lazy<ParameterCollection>
            lazyParameterCollection = new(() => new(), true);

        private static readonly Lazy<IndexedEntryCollection>
            lazyIndexedEntries = new(() => new(), true);

        private static readonly Lazy<DefaultProvider>
            lazyDefaults = new(() => new(), true);

        /// <summary>
        /// Both maps start empty; each factory turns a ParameterKey into an entry.
        /// </summary>
        private static readonly Dictionary<EntryKind, EntryFactory>
            factoriesByKind = new();
        private static readonly Dictionary<string, EntryFactory>
            factoriesByName = new();
        public delegate RegistryEntry EntryFactory(ParameterKey uniqueId);
    }
}
