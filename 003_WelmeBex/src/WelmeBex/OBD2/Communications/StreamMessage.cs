/*
 * A stack-only struct pairing a message's bytes, held as a span, with their ASCII text, a preamble
 * and a trailing nibble. As a ref struct it can't be boxed, kept in a class field or held across
 * an await.
 */
using System;
namespace WelmeBex.OBD2.Communications
{
    internal ref struct StreamMessage
    {
        private string preamble;
        private readonly string asciiMessage;
        private readonly ReadOnlySpan<byte> message;
        private byte trailingNibble;

        /// <summary>
        /// A default instance has null text and so counts as empty; an empty but non-null string
        /// does not.
        /// </summary>
        internal bool IsEmpty { get { return asciiMessage == null; } }

        internal string Preamble { get { return preamble; } private set { preamble = value; } }

        internal string AsciiMessage { get { return asciiMessage; } }

        /// <summary>
        /// A null preamble adds nothing, since string concatenation treats null as empty.
        /// </summary>
        internal string AsciiMessageWithPreamble { get { return preamble + asciiMessage; } }

        internal ReadOnlySpan<byte> Message { get { return message; } }

        internal byte TrailingNibble { get { return trailingNibble; } set { trailingNibble = value; } }
    }
}
