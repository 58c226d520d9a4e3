using WelmeBex.OBD2.Logging;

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
        protected readonly List<byte> buffer = new();

        /// <summary>
        /// The list grows as needed, so the buffer is never full.
        /// </summary>
        public bool IsBufferFull => false;

        public int Count => buffer.Count;

        /// <summary>
        /// Converts this buffer to a printable string.
        /// </summary>
        public string Contents => MessageLog.BytesToHexString(buffer.ToArray());

        /// <summary>
        /// Keeps the byte and returns true when it ends the message.
        /// </summary>
        public bool AddByte(byte newByte)
        {
            buffer.Add(newByte);
            return IsEndOfMessage(newByte);
        }

        /// <summary>
        /// Called per received byte; returning true ends the message at that byte.
        /// </summary>
        protected abstract bool IsEndOfMessage(byte data);
    }
}
