namespace WelmeBex.OBD2.Units
{
    /// <summary>
    /// Gives the unit system that converters and displays should use.
    /// </summary>
    public interface IUnitSystemProvider
    {
        UnitSystem UnitSystem { get; }
    }

    /// <summary>
    /// Defines common conversions from Metric units to US/UK units...
    /// </summary>
    public static class StandardUnitConverter
    {
        /// <summary>
        /// Litres in one US gallon; the UK gallon below is larger, so the two must not be mixed.
        /// </summary>
        static readonly double LitersPerGallonUS = 3.78541;
        static readonly double LitersPerGallonUK = 4.546;
        /// <summary>
        /// Equals KilometersPerMile divided by LitersPerGallonUS: 1.60934 / 3.78541 gives about
        /// 0.42514.
        /// </summary>
        static readonly double MPGUSToKmPerLiter = 0.42514394428257374;
        /// <summary>
        /// KilometersPerMile times MilesPerKilometer is about 1.0, so they stay consistent only if
        /// changed together.
        /// </summary>
        internal readonly static double KilometersPerMile = 1.60934;
        internal readonly static double MilesPerKilometer = 0.621371;
        static readonly double FeetPerMile = 5280.0;
        static readonly double KiloWattsPerMetricHorsepower = 0.735499138671875;
        static readonly double KiloWattsPerImperialHorsepower = 0.7456998715822702;
        /// <summary>
        /// Ratio of the two horsepower sizes in kilowatts, 0.7355 / 0.7457, about 0.9863.
        /// </summary>
        static readonly double MetricHorsepowerPerImperialHorsepower = KiloWattsPerMetricHorsepower / KiloWattsPerImperialHorsepower;
        /// <summary>
        /// Multiply a torque in newton metres by this to get foot pounds, for example 100 Nm gives
        /// about 73.76 ft lb.
        /// </summary>
        static readonly double FootPoundsPerNewtonMeters = 0.73756211930256255;
        /// <summary>
        /// Newton metres times this gives kilogram metres, for example 100 Nm gives about 1.02 kg
        /// m.
        /// </summary>
        static readonly double KilogramMetersPerNewtonMeters = 0.0101971595;
    }
}
