/*
 * A module with a name, a description and an ECU address.
 */
namespace WelmeBex.OBD2.Interfaces
{
    public interface IModule
    {
        string Name { get; }
        string Description { get; }
        EcuId Address { get; }

    }

}
