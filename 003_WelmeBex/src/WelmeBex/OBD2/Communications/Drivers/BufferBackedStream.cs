namespace WelmeBex.OBD2.Communications.Drivers
{
    /// <summary>
    /// A Stream built on a 'DataArrived' event that populates an internal buffer.
    /// </summary>
    internal abstract class BufferBackedStream : Stream, IStreamReadAll
    {
        /// <summary>
        /// When true, reads and the data-arrived path serialise on the buffer; false skips locking
        /// for single-threaded use.
        /// </summary>
        private readonly bool lockOnBufferAccess;
        /// <summary>
        /// Filled by the device read path and drained by Read; bytes leave in arrival order.
        /// </summary>
        private readonly List<byte> byteBuffer;

        protected abstract void ClearDeviceRxBuffer();

        protected abstract bool IsDeviceDataAvailable();

        /// <summary>
        /// Returns how many bytes were moved into the buffer; zero means nothing arrived.
        /// </summary>
        protected abstract int ReadFromDeviceToBuffer();

        public override bool CanRead { get; }

        public override bool CanSeek { get; }

        public override bool CanWrite { get; }

        public override long Length { get; }

        /// <summary>
        /// No Position can be meaningful here because the stream does not seek.
        /// </summary>
        public override long Position { get; set; }
    }
}
