/*
 * Supplies unit names and metric-to-English conversions for each unit category. A static table
 * pairs each listed UnitCategory with its metric name, its English name and a UnitSystemConverter
 * built from the conversion constants. GetUnits looks a category up and falls back to empty names
 * and an identity function when the category is absent. IUnitSystemProvider lets a caller expose
 * which UnitSystem is in use.
 */
namespace WelmeBex.OBD2.Units
{
    /// <summary>
    /// Exposes the unit system currently in use; implementers only need a getter.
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
        /// One US gallon in litres; FuelRate and FluidVolume divide by it, so 3.785412 L is 1 gal.
        /// </summary>
        static readonly double LitersPerGallonUS = 3.785412;
        static readonly double LitersPerGallonUK = 4.54609;
        /// <summary>
        /// Multiplying US mpg by this gives km/L, so 30 mpg gives about 12.75 km/L.
        /// </summary>
        static readonly double MPGUSToKmPerLiter = 0.425144;
        internal readonly static double KilometersPerMile = 1.609344;
        /// <summary>
        /// Reciprocal of KilometersPerMile, so 1.609344 × 0.621371 ≈ 1; the Speed and Distance
        /// entries multiply by it.
        /// </summary>
        internal readonly static double MilesPerKilometer = 0.621371192237334;
        static readonly double FeetPerMile = 5280.0;
        /// <summary>
        /// One metric horsepower in kilowatts, so 100 metric hp is about 73.5 kW.
        /// </summary>
        static readonly double KiloWattsPerMetricHorsepower = 0.73549875;
        static readonly double KiloWattsPerImperialHorsepower = 0.74569987158227;
        /// <summary>
        /// Ratio of the two horsepower definitions, about 0.9863, computed when the type is
        /// initialised; static readonly initialisers run in textual order, so the two fields it
        /// reads must stay declared above it.
        /// </summary>
        static readonly double MetricHorsepowerPerImperialHorsepower = KiloWattsPerMetricHorsepower / KiloWattsPerImperialHorsepower;
        static readonly double FootPoundsPerNewtonMeters = 0.737562149277;
        /// <summary>
        /// Newton metres times this gives kilogram metres, for example 100 Nm gives about 10.2 kg
        /// m.
        /// </summary>
        static readonly double KilogramMetersPerNewtonMeters = 0.10197162129779283;

        static readonly double InchesOfMercuryPerKiloPascal = 0.29529983071445;
        static readonly double PoundsPerSquareInchPerKiloPascal = 0.14503773773020923;
        static readonly double InchesOfWaterPerPascal = 0.0040146307866177;
        static readonly double PoundsPerMinutePerGramPerSecond = 0.13227735731092654;

        /// <summary>
        /// The metric and English unit of each category and the conversion between them; a
        /// category missing here has one unit, its value shown as it is in both systems.
        /// </summary>
        static readonly Dictionary<UnitCategory, (string Metric, string English, UnitSystemConverter ToEnglish)> Units = new()
        {
            { UnitCategory.Speed, ("km/h", "mph", value => value * MilesPerKilometer) },
            { UnitCategory.Distance, ("km", "miles", value => value * MilesPerKilometer) },
            { UnitCategory.Temperature, ("°C", "°F", value => value * 1.8 + 32) },
            { UnitCategory.Pressure, ("kPa", "inHg", value => value * InchesOfMercuryPerKiloPascal) },
            { UnitCategory.VaporPressure, ("Pa", "inH2O", value => value * InchesOfWaterPerPascal) },
            { UnitCategory.FluidPressure, ("kPa", "psi", value => value * PoundsPerSquareInchPerKiloPascal) },
            { UnitCategory.Boost, ("kPa", "psi", value => value * PoundsPerSquareInchPerKiloPascal) },
            { UnitCategory.Airflow, ("g/s", "lb/min", value => value * PoundsPerMinutePerGramPerSecond) },
            { UnitCategory.FuelRate, ("L/h", "gal/h", value => value / LitersPerGallonUS) },
            { UnitCategory.FluidVolume, ("L", "gal", value => value / LitersPerGallonUS) },
            { UnitCategory.Torque, ("Nm", "ft·lb", value => value * FootPoundsPerNewtonMeters) },
            { UnitCategory.Power, ("kW", "hp", value => value / KiloWattsPerImperialHorsepower) },
            { UnitCategory.Percentage, ("%", "%", value => value) },
            { UnitCategory.RPM, ("rpm", "rpm", value => value) },
            { UnitCategory.TimingAngle, ("°", "°", value => value) },
            { UnitCategory.Volts, ("V", "V", value => value) },
            { UnitCategory.Milliamps, ("mA", "mA", value => value) },
            { UnitCategory.Amps, ("A", "A", value => value) },
            { UnitCategory.Seconds, ("s", "s", value => value) },
            { UnitCategory.Minutes, ("min", "min", value => value) },
            { UnitCategory.Hours, ("h", "h", value => value) },
            { UnitCategory.PartsPerMillion, ("ppm", "ppm", value => value) },
            { UnitCategory.EnergykWh, ("kWh", "kWh", value => value) },
            { UnitCategory.ElectricPower, ("kW", "kW", value => value) },
            { UnitCategory.SmallMass, ("mg", "mg", value => value) },
            { UnitCategory.MassConcentration, ("mg/m³", "mg/m³", value => value) },
            { UnitCategory.Massflow, ("g/s", "g/s", value => value) },
        };

        /// <summary>
        /// The unit names of a category and its conversion from metric to English.
        /// </summary>
        internal static void GetUnits(UnitCategory category, out string metricName, out string englishName, out UnitSystemConverter toEnglish)
        {
            // A missing category is not an error: the caller gets empty unit names and a converter
            // that returns its input, as happens for Microamps.
            if (!Units.TryGetValue(category, out var units))
            {
                units = (string.Empty, string.Empty, value => value);
            }
            (metricName, englishName, toEnglish) = units;
        }
    }
}
