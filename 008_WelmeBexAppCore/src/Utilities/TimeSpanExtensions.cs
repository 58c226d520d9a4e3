namespace WelmeBex.Utilities;

public static class TimeSpanExtensions
{
    /// <summary>
    /// The time span rounded to whole seconds.
    /// </summary>
    public static TimeSpan RoundToSeconds(this TimeSpan timeSpan) => TimeSpan.FromSeconds(Math.Round(timeSpan.TotalSeconds));
}
