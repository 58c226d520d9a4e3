/*
 * The two temperature scales, Celsius being the enum's zero value.
 */
namespace WelmeBex.Utilities.Temperature;

public enum TemperatureUnits
{
    Celsius,
    Fahrenheit
}
