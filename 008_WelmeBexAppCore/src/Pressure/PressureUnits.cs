/*
 * The units a pressure can be shown in: kilopascals, psi or bar.
 */
namespace WelmeBex.AppCore.Pressure;

public enum PressureUnits
{
    KPa,
    PSI,
    Bar
}
