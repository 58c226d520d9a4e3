/*
 * Connects to an adapter over a chosen link type, switches it to its bootloader, and sends
 * bootloader commands, either waiting for a response or only writing.
 */
using System;
using System.Threading.Tasks;
using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2.IxtaVel.Firmware
{
    public interface IBootloaderCommunicator
        : IDisposable
    {
        bool IsConnectedToBootloader { get; }
        int BootloaderResetTimeMsec { get; }
        Task ConnectAsync(InterfaceCommunicationType communicatorType, Communications.Drivers.ConnectionSettings settings);
        void ConnectToBootloader();
        void Disconnect();
        BootloaderResponse SendCommand(BootloaderCommand command);
        void WriteCommand(BootloaderCommand command);

    }

    
}
