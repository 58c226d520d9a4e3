namespace WelmeBex.OBD2.Communications.Drivers
{
    /// <summary>
    /// Base class for a wrapper of a buffer of bytes that conveys a message.
    /// A terminator can be specified to indicated the end of the message.
    /// </summary>
    internal abstract class ByteCommunicationBuffer : ICommunicationBuffer
    {
        /// <summary>
        /// Protected so subclasses can inspect what has arrived when deciding the end of message.
        /// </summary>
        protected readonly List<byte> buffer;

        public bool IsBufferFull { get; }

        public int Count { get; }

        /// <summary>
        /// Converts this buffer to a printable string.
        /// </summary>
        public string Contents { get; }

        /// <summary>
        /// Called per received byte; returning true ends the message at that byte.
        /// </summary>
        protected abstract bool IsEndOfMessage(byte data);
    }
}
