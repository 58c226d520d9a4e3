using System.IO;

namespace WelmeBex.OBD2.Communications.Drivers
{
    /// <summary>
    /// Writes ASCII command text to the stream through a reused byte buffer.
    /// </summary>
    class AsciiStreamWriter : System.IDisposable
    {
        readonly Stream stream;
        byte[] buffer;
        int lastWriteBufferSize;

        internal AsciiStreamWriter(Stream stream)
        {
            this.stream = stream;
        }

        /// <summary>
        /// Writes the text as ASCII bytes and flushes, reusing the buffer while it is big enough.
        /// </summary>
        internal void Write(string text)
        {
            if (buffer == null || buffer.Length < text.Length)
                buffer = new byte[text.Length];
            lastWriteBufferSize = System.Text.Encoding.ASCII.GetBytes(text, 0, text.Length, buffer, 0);
            stream.Write(buffer, 0, lastWriteBufferSize);
            stream.Flush();
        }

        public void Dispose()
        {
            buffer = null;
        }

    }
}
