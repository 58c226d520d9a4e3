namespace WelmeBex.Utilities.TripManagement;

/// <summary>
/// Which trips the trip list shows: a period and a tag.
/// </summary>
public class TripFilter
{
    public FilterDateRange TimePeriod { get; set; }

    public TripTag Tag { get; set; }

    /// <summary>
    /// The custom period's bounds, by date.
    /// </summary>
    public DateTime FromDate { get; set; }

    public DateTime ToDate { get; set; }

    public void ClearFilter()
    {
        TimePeriod = FilterDateRange.All;
        Tag = null;
    }

    /// <summary>
    /// The trips that started in the period and carry the tag; all of them when nothing is filtered.
    /// </summary>
    public List<Trip> Filter(List<Trip> trips)
    {
        if (TimePeriod == FilterDateRange.All && Tag == null)
            return trips;

        var range = TimePeriod == FilterDateRange.Custom
            ? new DateRange(FromDate.Date, ToDate.Date.AddDays(1).AddTicks(-1))
            : FilterDateRanges.GetFilterDateRange(TimePeriod);

        return trips.Where(trip => trip.StartTime >= range.FromDate && trip.StartTime <= range.ToDate && (Tag == null || Tag.Matches(trip.Tag))).ToList();
    }
}

/// <summary>
/// The entries of the filter's tag list that stand for no one tag.
/// </summary>
public enum TripListBox
{
    /// <summary>
    /// No tag chosen: every tag.
    /// </summary>
    All = -1
}
