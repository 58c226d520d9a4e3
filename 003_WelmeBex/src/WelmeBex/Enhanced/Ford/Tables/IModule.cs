/*
 * Get-only view of a module's address, protocol, name and description, which implementers must
 * supply.
 */
namespace WelmeBex.Enhanced.Ford.Tables
{
    interface IModule
    {
        ushort PhysicalAddress { get; }

        FordProtocol Protocol { get; }

        string Name { get; }

        string Description { get; }
    }
}
