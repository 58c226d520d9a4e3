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

    public double X { get; }
    public double Y { get; }

    #endregion
}
