using System.IO;

namespace WelmeBex.OBD2.Communications.Drivers
{
    /// <summary>
    /// Writes ASCII command text to the stream through a reused byte buffer.
    /// </summary>
    class AsciiStreamWriter
    {
        readonly Stream stream;
        byte[] buffer;
        int lastWriteBufferSize;

    }
}
