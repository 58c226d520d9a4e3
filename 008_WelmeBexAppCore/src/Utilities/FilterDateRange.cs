using System.ComponentModel;

namespace WelmeBex.Utilities;

/// <summary>
/// The periods a list can be filtered to, in the order the filter screen lists them.
/// </summary>
public enum FilterDateRange
{
    All,
    Today,
    Yesterday,
    [Description("This Week")]
    ThisWeek,
    [Description("Last Week")]
    LastWeek,
    [Description("This Month")]
    ThisMonth,
    [Description("Last Month")]
    LastMonth,
    Custom,
}

public record struct DateRange(DateTime FromDate, DateTime ToDate);

public static class FilterDateRanges
{
    /// <summary>
    /// The periods' names, indexed by their value.
    /// </summary>
    public static string[] GetFilterDateRanges() => [.. Enum.GetValues<FilterDateRange>().Select(range => range.GetDescription())];

    /// <summary>
    /// The first and the last moment of the period, taken from today; weeks start on Monday. All
    /// and Custom give every date.
    /// </summary>
    public static DateRange GetFilterDateRange(FilterDateRange range)
    {
        var today = DateTime.Today;
        var monday = today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
        var month = new DateTime(today.Year, today.Month, 1);
        var (from, days) = range switch
        {
            FilterDateRange.Today => (today, 1),
            FilterDateRange.Yesterday => (today.AddDays(-1), 1),
            FilterDateRange.ThisWeek => (monday, 7),
            FilterDateRange.LastWeek => (monday.AddDays(-7), 7),
            FilterDateRange.ThisMonth => (month, DateTime.DaysInMonth(month.Year, month.Month)),
            FilterDateRange.LastMonth => (month.AddMonths(-1), DateTime.DaysInMonth(month.AddMonths(-1).Year, month.AddMonths(-1).Month)),
            _ => (DateTime.MinValue, 0),
        };
        return days == 0 ? new DateRange(DateTime.MinValue, DateTime.MaxValue) : new DateRange(from, from.AddDays(days).AddTicks(-1));
    }
}
