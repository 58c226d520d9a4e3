/*
 * Converts measurements between metric and imperial units. UnitConversions holds the fixed
 * factors. UnitSystem groups the units for one kind of measure by name and marks one metric and
 * one imperial unit. Unit carries a unit's name, registry, display-name callback and value
 * factory. The display names of the two systems are read from resources once, when UnitSystem is
 * first used.
 */
namespace Configuration3
{
    public static class UnitConversions
    {
        internal static readonly double KmPerMile = 1.609344;
        /// <summary>
        /// Reciprocal of KmPerMile: 100 km × 0.621371 ≈ 62.14 miles.
        /// </summary>
        internal static readonly double MilesPerKm = 0.621371192237334;
        private static readonly double LitersPerUsGallon = 3.785412;
        private static readonly double LitersPerImperialGallon = 4.54609;
        /// <summary>
        /// Multiply miles per US gallon by this to get km per liter: 30 mpg × 0.425144 ≈ 12.75
        /// km/L.
        /// </summary>
        private static readonly double KmPerLiterPerMpg = 0.425144;
        private static readonly double FeetPerMile = 5280;
        private static readonly double KwPerMetricHorsepower = 0.73549875;
        private static readonly double KwPerHorsepower = 0.74569987158227;
        /// <summary>
        /// Works out to about 0.9863, so 100 metric hp ≈ 98.6 mechanical hp. It depends on the two
        /// kW fields above being declared first. Static initializers run in text order, so moving
        /// either of them below this line would make it read 0.
        /// </summary>
        private static readonly double MetricToMechanicalHorsepower = (KwPerMetricHorsepower / KwPerHorsepower);
        private static readonly double FootPoundsPerNewtonMeter = 0.737562149277;
        private static readonly double KgfMetersPerNewtonMeter = 0.10197162129779283;
    }
    public class UnitSystem
    {
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly MeasureKind kind;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Unit metricUnit;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly Unit imperialUnit;
        internal static readonly string MetricName;
        internal static readonly string ImperialName;
        /// <summary>
        /// Units are keyed by Name; Dictionary.Add throws ArgumentException on a repeated name.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<string, Unit> units = new System.Collections.Generic.Dictionary<string, Unit>();
        internal UnitSystem (MeasureKind measureKind, Unit metric, Unit imperial, params Unit[] otherUnits)
        {
            kind = measureKind;
            metricUnit = metric;
            imperialUnit = imperial;
            // The metric and imperial units must have different names, or the second Add throws; a
            // measure with a single unit uses the other constructor.
            units.Add (metric.Name, metric);
            units.Add (imperial.Name, imperial);
            // A null or empty extra list is allowed and adds nothing.
            if (otherUnits != null && otherUnits.Length != 0)
            {
                foreach (Unit item in otherUnits)
                {
                    units.Add (item.Name, item);
                }
            }
        }
        internal UnitSystem (MeasureKind measureKind, Unit unit)
        {
            kind = measureKind;
            // The one unit fills both the metric and imperial roles but is stored only once, which
            // avoids the duplicate-key error the other constructor would hit.
            metricUnit = unit;
            imperialUnit = unit;
            units.Add (unit.Name, unit);
        }
        /// <summary>
        /// Runs once, before UnitSystem is first used, and loads both system names from resources
        /// at that point.
        /// </summary>
        static UnitSystem()
        {
            MetricName = (string)App.Core.ResourceLookup.MetricText();
            ImperialName = (string)App.Core.ResourceLookup.ImperialText();
        }
    }
    public class Unit
    {
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private string name;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private UnitRegistry registry;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Func<string> displayNameProvider;
        [System.Diagnostics.DebuggerBrowsable (System.Diagnostics.DebuggerBrowsableState.Never)]
        private ValueFactory valueFactory;
        public Unit()
        {
        }
    }
}
