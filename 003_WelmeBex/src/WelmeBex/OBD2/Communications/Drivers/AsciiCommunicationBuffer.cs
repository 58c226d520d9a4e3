using System;
using System.Collections.Generic;
using System.Linq;

namespace WelmeBex.OBD2.Communications.Drivers
{
    /// <summary>
    /// A wrapper of a buffer of ASCII bytes that conveys a message.
    /// A terminator can be specified to indicated the end of the message.
    /// </summary>
    public class AsciiCommunicationBuffer : ICommunicationBuffer, IDisposable
    {
        /// <summary>
        /// Byte that marks the end of a message; data after it belongs to the next message.
        /// </summary>
        private readonly byte messageTerminatorByte;
        private readonly List<char> buffer;
        /// <summary>
        /// Set while filling so parsers can tell text or error replies from plain hex without
        /// rescanning.
        /// </summary>
        private bool containsNonHexLetter;
        /// <summary>
        /// A question mark is tracked separately because adapters use it to reject a command.
        /// </summary>
        private bool containsQuestionMark;

        public AsciiCommunicationBuffer(byte messageTerminatorByte)
        {
            this.messageTerminatorByte = messageTerminatorByte;
            buffer = new List<char>();
        }

        /// <summary>
        /// Adds a byte and returns true when it is the terminator, which ends the message and is
        /// not kept.
        /// </summary>
        public bool AddByte(byte newByte)
        {
            if (newByte == messageTerminatorByte)
                return true;

            var character = (char)newByte;
            containsQuestionMark |= character == '?';
            containsNonHexLetter |= char.IsLetter(character) && !Uri.IsHexDigit(character);
            buffer.Add(character);
            return false;
        }

        public void Clear()
        {
            buffer.Clear();
            containsNonHexLetter = false;
            containsQuestionMark = false;
        }

        public void Dispose() => Clear();

        /// <summary>
        /// The list grows as needed, so the buffer is never full.
        /// </summary>
        public bool IsBufferFull => false;

        public int Count => buffer.Count;

        /// <summary>
        /// Converts this buffer to a printable string.
        /// </summary>
        public string Contents => new string(buffer.ToArray());

        internal AsciiBufferContents BufferContents => new AsciiBufferContents(Contents, containsNonHexLetter, containsQuestionMark);
    }

    /// <summary>
    /// A struct, so it is copied by value and later buffer changes do not alter it.
    /// </summary>
    internal struct AsciiBufferContents
    {
        private readonly string contents;
        private readonly bool containsNonHexLetter;
        private readonly bool containsQuestionMark;

        internal AsciiBufferContents(string contents, bool containsNonHexLetter, bool containsQuestionMark)
        {
            this.contents = contents;
            this.containsNonHexLetter = containsNonHexLetter;
            this.containsQuestionMark = containsQuestionMark;
        }

        internal string Contents => contents;

        internal bool ContainsNonHexLetter => containsNonHexLetter;

        internal bool ContainsQuestionMark => containsQuestionMark;
    }
}
