namespace WelmeBex.Mvvm.ViewModels.Logs.Graphing;

/// <summary>
/// Immutable plotting point; X and Y are fixed at construction.
/// </summary>
public class DataPoint
{
    #region Constructors - Internal

    internal DataPoint(double x, double y)
    {
        X = x;
        Y = y;
    }

    #endregion

    #region Properties - Public

    /// <summary>
    /// No point: what a series reports when it removed none.
    /// </summary>
    public static DataPoint None { get; } = new(double.NaN, double.NaN);

    public double X { get; }
    public double Y { get; }

    #endregion
}
