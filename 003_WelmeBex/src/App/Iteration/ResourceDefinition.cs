/*
 * Defines ResourceDefinition, an XmlParameter that carries four codes, two factors, an entry
 * group, units and a measurement. The public constructor passes the names, ID, level and key to
 * the base and gives the instance fresh name lists. It rejects a missing group, then stores the
 * codes and factors. It then derives units from the decoder with lyh and wraps the bounds in a
 * Measurement whose values come from lyj. A static dictionary maps two fixed keys to text
 * providers on the shared SortComparers instance.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace App.Iteration
{
    public partial class ResourceDefinition : XmlParameter
    {
        public const int
            MinimumLevel = 0, MaximumLevel = 6;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string primaryName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string secondaryName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private byte byteValue;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private uint countValue;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string extraName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string firstNote;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string secondNote;

        /// <summary>
        /// Stays 2 for the private constructor; the public constructor overwrites it with
        /// peidLength, whose default is also 2.
        /// </summary>
        private int idLength = 2;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly NameList primaryNames = new NameList();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly NameList secondaryNames = new NameList();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EntryGroup group;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double firstValue,
        secondValue;

        private bool isEnabled;
        private ac.SourceRule sourceRule;

        private static readonly Dictionary<string, Func<string>> textProviders;

        /// <summary>
        /// Builds an instance with empty names, ID 0, Unknown level and no key, and skips the group
        /// check.
        /// </summary>
        private ResourceDefinition()
            : base(string.Empty, string.Empty,
                  0, Diagnostics.EntryLevel.Unknown, null) { }

        public ResourceDefinition(
            string friendlyName,
            string name, string composedId, string internalName,
            int requestArbId, Configuration3.NamePair decoder, Bounds idGenerator, double firstFactor, double secondFactor,
            string firstCode, string secondCode, string thirdCode, EntryGroup entryGroup, string fourthCode,
            ParameterKey uniqueIdGenerator, Diagnostics.EntryLevel interestLevel, int peidLength = 2)
            : base(friendlyName, name, requestArbId, interestLevel, uniqueIdGenerator)
        {
            idLength = peidLength;
            // Replaces the lists the field initializers already created, so each instance starts
            // with its own empty lists.
            primaryNames = new NameList();
            secondaryNames = new NameList();

            // Checked after the base constructor and the lists have run, so a null group throws
            // ArgumentException before any code or factor is stored.
            if (entryGroup == null)
            {
                throw new ArgumentException("Undefined Mode!");
            }
            actl = composedId;
            acpq = internalName;
            acpy = firstFactor;
            acpz = secondFactor;
            acpr = firstCode;
            acpu = secondCode;
            acpx = entryGroup;
            acpv = thirdCode;
            acpw = fourthCode;
            // Units come from lyh over the decoder pair; the Measurement takes its bounds from
            // idGenerator and its values from lyj through the ValueFactory.
            acru = lyh(decoder);
            acrv = new Measurement(
                idGenerator, new Configuration3.ValueFactory(lyj));
        }

        static ResourceDefinition()
        {
            // Filled once, before the type is first used. Each key maps to a method of
            // SortComparers.Instance, so a lookup returns a provider to call, not the text itself.
            textProviders = new Dictionary<string, Func<string>>
            {
                {"x.gsc.0409.0EL", SortComparers.Instance.xec},
                {"x.gsc.0409.12Q", SortComparers.Instance.xed}
            };
        }

        private class LayoutCache
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private bool initialized = false;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private int count = 0;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private int slot0 = -1,
            slot1 = -1, slot2 = -1, slot3 = -1, slot4 = -1, slot5 = -1, slot6 = -1;
            private int slot7 = -1, slot8 = -1, slot9 = -1, slot10 = -1, slot11 = -1, slot12 = -1, slot13 = -1, slot14 = -1, slot15 = -1, slot16 = -1;
            public LayoutCache() { }
        }

        [Serializable]
        private sealed partial class SortComparers
        {
            /// <summary>
            /// Static and not assigned in this class, so it stays null until something assigns it.
            /// </summary>
            public static Comparison<ReferenceInfo> SortComparison;

            /// <summary>
            /// Single shared instance whose methods back the textProviders entries.
            /// </summary>
            public static readonly SortComparers Instance = new();

            public SortComparers()
            { }
        }
    }
}
