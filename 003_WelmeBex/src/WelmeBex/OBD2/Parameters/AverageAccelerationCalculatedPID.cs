/*
 * Works out the same acceleration as its base, but smooths it over 137 filter taps instead of 7,
 * so it reacts more slowly.
 */
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Parameters.Converters;

namespace WelmeBex.OBD2.Parameters;

public class AverageAccelerationCalculatedPID : AccelerationCalculatedPID
{
    internal AverageAccelerationCalculatedPID()
        : base(WelmeBex.Resources.General.Strings.AccelerationAverageText)
    {
    }

    protected override int NumberOfFilterTaps
    {
        get => 137;
    }
}
