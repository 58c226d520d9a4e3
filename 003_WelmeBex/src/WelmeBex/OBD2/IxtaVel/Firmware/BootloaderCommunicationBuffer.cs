/*
 * A ByteCommunicationBuffer subclass that keeps an escape flag and exposes its received bytes
 * through a get-only property.
 */
using WelmeBex.OBD2.Communications.Drivers;

namespace WelmeBex.OBD2.IxtaVel.Firmware
{
    internal class BootloaderCommunicationBuffer : ByteCommunicationBuffer
    {
        private bool escapeNextByte;

        internal byte[] ReceivedBytes { get; }
    }
}
