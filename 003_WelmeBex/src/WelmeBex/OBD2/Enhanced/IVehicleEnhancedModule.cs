/*
 * Describes a vehicle module: its address and extended address, protocol, CAN pins, baud rate,
 * name, identifiers, and whether it was scanned for PIDs.
 */
using WelmeBex.OBD2.Communications;

namespace WelmeBex.OBD2.Enhanced
{
    public interface IVehicleEnhancedModule
    {
        ushort Address { get; }
        byte ExtendedAddress { get; }
        string Name { get; }
        CommunicationProtocol Protocol { get; }
        bool ScannedForPids { get; }
        CANBusPins CANBusPins { get; }
        int BaudRate { get; }
        string Identifier { get; }
        string Discriminator { get; }
    }

}
