/*
 * The units of an alcohol mix: a percentage, or a ratio.
 */
namespace WelmeBex.AppCore.Primitives;

public enum AlcoholMixUnits
{
    Percent,
    Ratio
}
