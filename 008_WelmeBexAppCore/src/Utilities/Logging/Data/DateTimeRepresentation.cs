using System.Globalization;

namespace WelmeBex.Utilities.Logging.Data;

/// <summary>
/// A time or a duration as a log stores it: a time round-trip formatted, a duration as a time span (c format).
/// </summary>
public class DateTimeRepresentation
{
    private readonly DateTimeOffset time;
    private readonly TimeSpan duration;

    private DateTimeRepresentation(DateTimeOffset time, TimeSpan duration)
    {
        this.time = time;
        this.duration = duration;
    }

    public DateTime LocalTime => time.LocalDateTime;

    /// <summary>
    /// Null when the text is neither.
    /// </summary>
    public static DateTimeRepresentation Parse(string text)
    {
        if (TimeSpan.TryParseExact(text, "c", CultureInfo.InvariantCulture, out var duration))
            return new(default, duration);
        return DateTimeOffset.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var time) ? new(time, default) : null;
    }

    public string ToDurationString() => duration.ToString(@"hh\:mm\:ss", CultureInfo.CurrentCulture);
}
