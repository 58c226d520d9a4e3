/*
 * Lists the two units, volts and millivolts, that a voltage can take.
 */
namespace WelmeBex.Utilities.Voltage;

public enum VoltageUnits
{
    Volts,
    Millivolts
}
