namespace WelmeBex.OBD2
{
  public static class StandardUnitConverter
  {
    private const double LitersPerGallonUS = 3.785412; // Equal to cubic dm (decimeters) or 3785.412 cc.
    private const double LitersPerGallonUK = 4.54609;  // Equal to cubic dm (decimeters).
    /// <summary>
    /// Example: 30 mpg (US) × 0.425144 ≈ 12.75 km/L.
    /// </summary>
    private const double MPGUSToKmPerLiter = 0.425144; // Equal to KilometersPerMile/LitersPerGallonUS.

    private const double KilometersPerMile = 1.609344;
    /// <summary>
    /// Example: 100 km × 0.621371 ≈ 62.14 miles.
    /// </summary>
    private const double MilesPerKilometer = 0.621371192237334;  // 1/KilometersPerMile
    private const double FeetPerMile = 5280.0;  // International or US Survey Feet
    private const double KiloWattsPerMetricHorsepower = 0.73549875;
    private const double KiloWattsPerImperialHorsepower = 0.74569987158227;
    private const double MetricHorsepowerPerImperialHorsepower = 0.9863200706195313;
    private const double FootPoundsPerNewtonMeters = 0.737562149277;
    /// <summary>
    /// 1 N·m is about 0.102 kgf·m. For example, 300 N·m ≈ 30.6 kgf·m.
    /// </summary>
    private const double KilogramMetersPerNewtonMeters = 0.10197162129779283;
  }
}
