/*
 * A vehicle module described by its name, description and ECU address.
 */
namespace WelmeBex.OBD2
{
  public interface IModule
  {
    string Name { get; }
    string Description { get; }
    EcuId Address { get; }
  }
}
