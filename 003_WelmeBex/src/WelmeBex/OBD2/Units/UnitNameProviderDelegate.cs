/*
 * Parameterless callback that returns a unit name when it is invoked.
 */
namespace WelmeBex.OBD2.Units
{
    internal delegate string UnitNameProviderDelegate();
}
