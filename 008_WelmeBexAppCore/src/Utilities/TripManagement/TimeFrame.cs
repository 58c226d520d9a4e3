using System.Globalization;

namespace WelmeBex.Utilities.TripManagement;

public enum TimeFrameUnit
{
    AllTrips,
    Day,
    Week,
    Month,
    Year
}

/// <summary>
/// A period that trip statistics add up: a day, a week (from Monday), a month or a year, or all
/// trips; the previous and next ones are the periods before and after it.
/// </summary>
public sealed record TimeFrame(TimeFrameUnit Unit, DateTime Start)
{
    public static TimeFrame AllTrips => new(TimeFrameUnit.AllTrips, DateTime.MinValue);

    public static TimeFrame Day => new(TimeFrameUnit.Day, DateTime.Today);

    public static TimeFrame Week => new(TimeFrameUnit.Week, DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7)));

    public static TimeFrame Month => new(TimeFrameUnit.Month, new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));

    public static TimeFrame Year => new(TimeFrameUnit.Year, new DateTime(DateTime.Today.Year, 1, 1));

    /// <summary>
    /// The periods there are to choose, each the present one.
    /// </summary>
    public static TimeFrame[] All => [AllTrips, Day, Week, Month, Year];

    /// <summary>
    /// The moment after the period.
    /// </summary>
    public DateTime End => Shift(1).Start;

    public TimeFrame GetPrevious() => Shift(-1);

    public TimeFrame GetNext() => Shift(1);

    public bool Contains(DateTime time) => Unit == TimeFrameUnit.AllTrips || (time >= Start && time < End);

    private TimeFrame Shift(int count) => Unit switch
    {
        TimeFrameUnit.Day => this with { Start = Start.AddDays(count) },
        TimeFrameUnit.Week => this with { Start = Start.AddDays(7 * count) },
        TimeFrameUnit.Month => this with { Start = Start.AddMonths(count) },
        TimeFrameUnit.Year => this with { Start = Start.AddYears(count) },
        _ => this with { Start = count > 0 ? DateTime.MaxValue : DateTime.MinValue },
    };

    public override string ToString() => Unit switch
    {
        TimeFrameUnit.Day => Start.ToString("d", CultureInfo.CurrentCulture),
        TimeFrameUnit.Week => string.Format(CultureInfo.CurrentCulture, "Week of {0:d}", Start),
        TimeFrameUnit.Month => Start.ToString("Y", CultureInfo.CurrentCulture),
        TimeFrameUnit.Year => Start.Year.ToString(CultureInfo.CurrentCulture),
        _ => "All Trips",
    };
}
