/*
 * Pairs a converted numeric value with its text for display.
 */
namespace WelmeBex.Enhanced.Common.Utilities;

internal struct ConversionResult
{
    readonly double value;
    readonly string stateDisplay;

    internal double Value => value;
    internal string StateDisplay => stateDisplay;
}
