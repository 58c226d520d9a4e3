namespace WelmeBex.Graphing;

/// <summary>
/// The points of one graphed series: X in seconds, Y in the units shown.
/// </summary>
public abstract class GraphDataSource
{
    /// <summary>
    /// The width, in seconds, of the window of points a series keeps.
    /// </summary>
    public double XPeriod { get; set; } = 30;

    public abstract double XMax { get; }
    public abstract double LastX { get; }
    public abstract int Count { get; }
    public abstract void Clear();
    protected abstract void Add(double x, double y);

    /// <summary>
    /// Appends the points of another source, in their order.
    /// </summary>
    public void AddFrom(DataPointGraphDataSource source)
    {
        foreach (var (x, y) in source.Points)
            Add(x, y);
    }
}

/// <summary>
/// A source whose vertical axis spans YAxisMin to YAxisMax.
/// </summary>
public interface IYAxisRange
{
    double YAxisMin { get; }
    double YAxisMax { get; }
}

/// <summary>
/// A source that reports its points as they are added and removed.
/// </summary>
public interface INotifyCollectionChangedDataSource : System.Collections.Specialized.INotifyCollectionChanged
{
}

/// <summary>
/// Which of a response's values a source takes.
/// </summary>
public enum PIDDataSource
{
    /// <summary>
    /// The value in the unit system shown.
    /// </summary>
    Preferred,
}
