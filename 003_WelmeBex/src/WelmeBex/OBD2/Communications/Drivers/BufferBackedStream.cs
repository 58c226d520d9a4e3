/*
 * Turns a device that delivers bytes in chunks into a blocking Stream. Subclasses append arriving
 * data with AddToBuffer or pull it in through ReadFromDeviceToBuffer, and Read drains the shared
 * byte list in order. Every access to the list goes through WithBuffer, which locks only when the
 * constructor asked for locking, so subclasses whose data arrives on another thread pass true.
 */
namespace WelmeBex.OBD2.Communications.Drivers
{
    /// <summary>
    /// A Stream built on a 'DataArrived' event that populates an internal buffer.
    /// </summary>
    internal abstract class BufferBackedStream : Stream, IStreamReadAll
    {
        private readonly bool lockOnBufferAccess;
        private readonly List<byte> byteBuffer = new();

        protected BufferBackedStream(bool lockOnBufferAccess)
        {
            this.lockOnBufferAccess = lockOnBufferAccess;
        }

        protected abstract void ClearDeviceRxBuffer();

        protected abstract bool IsDeviceDataAvailable();

        protected abstract int ReadFromDeviceToBuffer();

        /// <summary>
        /// The data-arrived path: appends the bytes that the device delivered.
        /// </summary>
        protected void AddToBuffer(byte[] data) => WithBuffer(() => byteBuffer.AddRange(data));

        private T WithBuffer<T>(Func<T> action)
        {
            if (!lockOnBufferAccess)
                return action();
            lock (byteBuffer)
                return action();
        }

        private void WithBuffer(Action action) => WithBuffer(() => { action(); return 0; });

        /// <summary>
        /// True when bytes wait in the list or when the device reports more that has not been read
        /// yet.
        /// </summary>
        internal bool IsDataAvailable => WithBuffer(() => byteBuffer.Count > 0) || IsDeviceDataAvailable();

        internal void ClearInputBuffer()
        {
            WithBuffer(byteBuffer.Clear);
            ClearDeviceRxBuffer();
        }

        /// <summary>
        /// Waits up to the read timeout for data; a read that gets none fails as an IOException,
        /// as a network stream's does.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            // A zero or negative timeout means the read waits without limit.
            var deadline = ReadTimeout > 0 ? DateTime.UtcNow.AddMilliseconds(ReadTimeout) : DateTime.MaxValue;
            while (true)
            {
                var read = WithBuffer(() =>
                {
                    // Takes as many buffered bytes as fit: with 5 buffered and a count of 3, it
                    // returns 3 and leaves 2.
                    var taken = Math.Min(count, byteBuffer.Count);
                    byteBuffer.CopyTo(0, buffer, offset, taken);
                    byteBuffer.RemoveRange(0, taken);
                    return taken;
                });
                if (read > 0)
                    return read;
                // After a device read adds bytes, the loop tries the buffer again at once, without
                // sleeping or checking the deadline.
                if (ReadFromDeviceToBuffer() > 0)
                    continue;
                if (DateTime.UtcNow > deadline)
                    throw new IOException("No data arrived within the read timeout.", new TimeoutException());
                // The short sleep keeps the wait from spinning the processor.
                Thread.Sleep(1);
            }
        }

        public byte[] ReadAll()
        {
            // Pulls from the device until it reports nothing more or a read adds no bytes, then
            // empties the list in one step; it never waits for data.
            while (IsDeviceDataAvailable() && ReadFromDeviceToBuffer() > 0)
            {
            }
            return WithBuffer(() =>
            {
                var all = byteBuffer.ToArray();
                byteBuffer.Clear();
                return all;
            });
        }

        public override bool CanTimeout => true;

        public override bool CanRead => true;

        public override bool CanSeek => false;

        public override bool CanWrite => true;

        public override long Length => throw new NotSupportedException();

        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();

        public override void SetLength(long value) => throw new NotSupportedException();
    }
}
