using WelmeBex.Utilities.XmlIo;

namespace WelmeBex.Dashboards.Gauges
{
  /// <summary>
  /// Encapsulates an array of data and a range of values.
  /// </summary>
  internal class DataWithRange
  {
    #region Fields

    private readonly double[] data;
    private double minValue;
    private double maxValue;

    #endregion
    
    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="DataWithRange"/> class.
    /// </summary>
    /// <param name="data">The data.</param>
    /// <param name="minValue">The minimum value of the range.</param>
    /// <param name="maxValue">The maximum value of the range.</param>
    internal DataWithRange(double[] data, double minValue, double maxValue)
    {
      this.data = data;
      this.minValue = minValue;
      this.maxValue = maxValue;
    }
    
    #endregion

    internal double[] Data => data;

    internal double MinValue
    {
      get => minValue;
      set => minValue = value;
    }

    internal double MaxValue
    {
      get => maxValue;
      set => maxValue = value;
    }

    /// <summary>
    /// This is inclusive at both ends, so a range with a bound of exactly zero counts as containing
    /// zero.
    /// </summary>
    internal bool ContainsZero => minValue <= 0 && maxValue >= 0;

    /// <summary>
    /// Widens a bound that sits at about zero into a tiny nonzero margin. For example, a range of 0
    /// to 50 becomes -1e-9 to 50, so the bound is no longer exactly zero.
    /// </summary>
    internal void PadMinMax()
    {
      const double minMax = 0.000000001; // One billionth. Arbitrarily small, but large enough to avoid floating point issues.
      
      // The test tolerance of 1e-10 is ten times smaller than the pad. A value that has already
      // been padded therefore falls outside the test and is not padded again.
      if (minValue.IsApproximatelyZero(0.0000000001))
      {
        minValue = -minMax;
      }

      if (maxValue.IsApproximatelyZero(0.0000000001))
      {
        maxValue = minMax;
      }
    }
  }
}
