/*
 * Function from a value to its converted value, used here for metric-to-English conversion.
 */
namespace WelmeBex.OBD2.Units
{
    public delegate double UnitSystemConverter(double fromValue);
}
