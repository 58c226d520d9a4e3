namespace WelmeBex.Utilities.Logging;

/// <summary>
/// How often a line is written to the CSV log, in milliseconds.
/// </summary>
public enum SampleTime
{
    QuarterSecond = 250,
    HalfSecond = 500,
    OneSecond = 1000,
    TwoSeconds = 2000,
    FiveSeconds = 5000,
}
