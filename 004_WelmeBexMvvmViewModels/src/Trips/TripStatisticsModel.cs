namespace WelmeBex.Mvvm.ViewModels.Trips;

/// <summary>
///   Represents a model containing a single X value and related Y value.
/// </summary>
public class TripStatisticsModel
{
  private readonly string xValue;
  private readonly double yValue;

  /// <summary>
  ///   Gets the label for the value.
  /// </summary>
  public string XValue { get; init; }

  /// <summary>
  ///   Gets the value.
  /// </summary>
  public double YValue { get; init; }
}
