/*
 * A TableMapping backed by a KeyedSource, which is passed to the base as its connection and also
 * kept here under its own type. Three strings load once in the static constructor. The nested
 * types hold a byte array, define an exception whose message formats a Surcharge with the ahcn
 * pattern, and keep a string-keyed cache of Bitmask objects.
 */
using System;
using System.Collections.Generic;

using App.Core;
using Domain;
using Models;
using Storage.Records;
using Tokens;

namespace Storage
{
    internal partial class SqlTableMapping : TableMapping
    {
        private static readonly string text1;

        private readonly KeyedSource source;

        private static readonly string text2;

        private static readonly string text3;

        /// <summary>
        /// The base stores source as a ConnectionBase. The field set here keeps the KeyedSource
        /// type for this class's own use.
        /// </summary>
        internal SqlTableMapping(int[] identifiers, string name, KeyedSource source, ais ruleSettings, AdapterOptions resolver) : base(identifiers, name, source, ruleSettings, resolver)
        {
            this.source = source;
        }

        static SqlTableMapping()
        {
            text1 = (string)ResourceLookup.akkw();
            text2 = (string)ResourceLookup.akkx();
            text3 = (string)ResourceLookup.akky();
        }

        private class BlobHolder
        {
            private readonly byte[] data;

            internal BlobHolder(byte[] data)
            {
                this.data = data;
            }
        }

        private class UnsupportedValueException : Exception
        {
            /// <summary>
            /// The message is the ahcn pattern filled by string.Format with value, so a null value
            /// leaves its placeholder empty.
            /// </summary>
            internal UnsupportedValueException(Surcharge value) : base(string.Format((string)ResourceLookup.ahcn(), (object)value))
            {
            }
        }

        internal class BitmaskCache
        {
            /// <summary>
            /// Uses the default string comparer, so keys match ordinally and case-sensitively. The
            /// cache starts empty.
            /// </summary>
            private readonly Dictionary<string, Bitmask> entries = new Dictionary<string, Bitmask>();
        }
    }
}
