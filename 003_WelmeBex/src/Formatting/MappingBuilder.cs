/*
 * A TableMapping driven by a ConnectionProfile, which is passed to the base and also kept here
 * under its own type. One string loads once in the static constructor. MappingException builds its
 * message from the ahcn pattern. RangeLimits gives the signed-byte bounds 127 and 128.
 */
using Descriptors;
using Messaging;

using System;

namespace Formatting
{
    internal partial class MappingBuilder : Domain.TableMapping
    {
        private readonly ConnectionProfile profile;

        private static readonly string text;

        internal MappingBuilder(int[] identifiers, string name, ConnectionProfile profile, Domain.ais ruleSettings, Tokens.AdapterOptions resolver) : base(identifiers, name, profile, ruleSettings, resolver)
        {
            this.profile = profile;
        }

        static MappingBuilder()
        {
            text = (string)App.Core.ResourceLookup.akkv();
        }

        /// <summary>
        /// The message is the ahcn pattern filled with descriptor by string.Format.
        /// </summary>
        private class MappingException : Exception
        {
            internal MappingException(fr descriptor) : base(string.Format((string)App.Core.ResourceLookup.ahcn(), (object)descriptor))
            {
            }
        }

        private static class RangeLimits
        {
            internal static class SignedByteLimits
            {
                /// <summary>
                /// The largest value a signed byte holds.
                /// </summary>
                internal static readonly int MaxValue = 127;
            }

            internal static class SignedByteOverflow
            {
                /// <summary>
                /// The first value past the signed-byte range, one above MaxValue.
                /// </summary>
                internal static readonly int Limit = 128;
            }
        }
    }
}
