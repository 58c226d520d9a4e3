/*
 * Delegate type for any function converting one double value into another.
 */
namespace WelmeBex.OBD2
{
  public delegate double UnitSystemConverter(double value);
}
