/*
 * A byte buffer that reports when it is full and exposes its contents as text.
 */
namespace WelmeBex.OBD2.Communications.Drivers
{
    interface ICommunicationBuffer
    {
        bool AddByte(byte newByte);
        bool IsBufferFull { get;  }
        int Count { get; }
        string Contents { get; }
    }
}
