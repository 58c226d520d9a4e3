namespace WelmeBex.Utilities.TripManagement.Comparers;

/// <summary>
/// Orders a trip's route points by the time they were passed.
/// </summary>
public class TripRoutePointComparer : IComparer<TripRoutePoint>
{
    public static readonly TripRoutePointComparer Instance = new();

    public int Compare(TripRoutePoint x, TripRoutePoint y) => Comparer<DateTime?>.Default.Compare(x?.Time, y?.Time);
}
