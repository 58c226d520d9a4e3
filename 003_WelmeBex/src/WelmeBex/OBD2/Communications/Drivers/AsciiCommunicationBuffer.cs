namespace WelmeBex.OBD2.Communications.Drivers
{
    /// <summary>
    /// A wrapper of a buffer of ASCII bytes that conveys a message.
    /// A terminator can be specified to indicated the end of the message.
    /// </summary>
    public class AsciiCommunicationBuffer : ICommunicationBuffer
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

        public bool IsBufferFull { get; }

        public int Count { get; }

        /// <summary>
        /// Converts this buffer to a printable string.
        /// </summary>
        public string Contents { get; }

        internal AsciiBufferContents BufferContents { get; }
    }

    /// <summary>
    /// A struct, so it is copied by value and later buffer changes do not alter it.
    /// </summary>
    internal struct AsciiBufferContents
    {
        private readonly string contents;
        private readonly bool containsNonHexLetter;
        private readonly bool containsQuestionMark;

        internal string Contents { get; }

        internal bool ContainsNonHexLetter { get; }

        internal bool ContainsQuestionMark { get; }
    }
}
