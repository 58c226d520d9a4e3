/*
 * Keeps a code cache tied to the connection manager, with localized labels and column titles read
 * once from resources. The static constructor loads three labels before the type is first used,
 * and the nested ColumnNames class loads its five titles the same way on first access.
 * CodeEqualityComparer lets trouble codes serve as hashed keys: two codes match when command,
 * protocol version, response header and functional id agree, and the hash is built from the code's
 * bytes. CodeCacheEntry holds a parameter id and a description.
 */
using System;
using System.Collections.Generic;
using App.Core;
using Diagnostics2;

namespace Diagnostics
{
    /// <summary>
    /// Cache of looked up codes.
    /// </summary>
    public class LookupCache : Holder
    {
        private static readonly string firstLabel;
        private static readonly string secondLabel;
        private static readonly string thirdLabel;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Priority priority = Priority.Default;

        internal LookupCache(ConnectionManager manager)
            : base(manager)
        {
        }

        static LookupCache()
        {
            // Runs once per application domain, before the first instance or static member is
            // used, so the labels are fixed afterwards.
            firstLabel = (string)ResourceLookup.GetFirstLookupText();
            secondLabel = (string)ResourceLookup.GetSecondLookupText();
            thirdLabel = (string)ResourceLookup.GetThirdLookupText();
        }

        private class CodeEqualityComparer : IEqualityComparer<TroubleCode>
        {
            /// <summary>
            /// Determines whether the specified objects are equal.
            /// </summary>
            /// <param name="code1">The code1.</param>
            /// <param name="code2">The code2.</param>
            /// <returns><c>true</c> if the are the same, <c>false</c> if not.</returns>
            public bool Equals(TroubleCode code1, TroubleCode code2)
            {
                // All four parts must match, and the response header is compared with IsSameAs
                // rather than with ==.
                return code1.Command == code2.Command &&
                    code1.ProtocolVersion == code2.ProtocolVersion &&
                    code1.ResponseHeader.IsSameAs(code2.ResponseHeader) &&
                    code1.FunctionalId == code2.FunctionalId;
            }

            /// <summary>
            /// Gets the hash code.
            /// </summary>
            /// <param name="code">The code.</param>
            /// <returns>Hash code.</returns>
            public int GetHashCode(TroubleCode code)
            {
                // Codes that Equals treats as equal must yield the same bytes here, or hashed
                // lookups will miss them.
                byte[] codeBytes = code.ToArray();

                List<byte> newBytes = new List<byte>(8);

                // Left-pads the code to eight bytes, so a 3-byte code gets 5 zero bytes followed
                // by its 3 bytes, and a code of 8 or more bytes gets no padding.
                for (int i = 0; i < 8 - codeBytes.Length; i++)
                {
                    newBytes.Add(0);
                }

                newBytes.AddRange(codeBytes);

                // Reads only the first eight bytes, so in a code longer than eight bytes the
                // trailing bytes do not affect the hash.
                long value = BitConverter.ToInt64(newBytes.ToArray(), 0);

                return value.GetHashCode();
            }
        }

        internal class CodeCacheEntry : ae.CacheEntryBase
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private ParameterId parameterId;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private string description;
        }

        private static class ColumnNames
        {
            internal static readonly string ColumnHeader;
            internal static readonly string ColumnUnit;
            internal static readonly string ColumnFormat;
            internal static readonly string ColumnScale;
            internal static readonly string ColumnNote;

            static ColumnNames()
            {
                // Runs on the first access to any column name, so all five titles are loaded
                // together.
                ColumnHeader = (string)ResourceLookup.GetColumnHeader();
                ColumnUnit = (string)ResourceLookup.GetColumnUnit();
                ColumnFormat = (string)ResourceLookup.GetColumnFormat();
                ColumnScale = (string)ResourceLookup.GetColumnScale();
                ColumnNote = (string)ResourceLookup.GetColumnNote();
            }
        }
    }
}
