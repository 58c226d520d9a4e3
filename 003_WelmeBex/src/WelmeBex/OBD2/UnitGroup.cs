using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace WelmeBex.OBD2.Units
{
    /// <summary>
    /// Represents a collection of units
    /// </summary>
    public partial class UnitGroup
    {


        /// <summary>
        /// Runs once, before the first use of the class, to set the keys.
        /// </summary>
        static UnitGroup()
        {
            OtherMetricKey = "OtherMetric";
            OtherEnglishKey = "OtherEnglish";
        }

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitGroup"/> class.
        /// </summary>
        /// <param name="category">The unit category.</param>
        /// <param name="metric">The metric unit.</param>
        /// <param name="english">The english unit.</param>
        /// <param name="otherUnits">The other units.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UnitGroup(UnitCategory category, Unit metric, Unit english, params Unit[] otherUnits)
        {
            this.category = category;
            this.metric = metric;
            this.english = english;
            this.units = new Dictionary<string, Unit> { { metric.Key, metric }, { english.Key, english } };
            foreach (Unit unit in otherUnits ?? [])
            {
                this.units.Add(unit.Key, unit);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitGroup"/> class.
        /// </summary>
        /// <param name="category">The unit category.</param>
        /// <param name="unit">The unit of measure.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UnitGroup(UnitCategory category, Unit unit)
        {
            this.category = category;
            this.metric = unit;
            this.units = new Dictionary<string, Unit> { { unit.Key, unit } };
        }

        /// <summary>
        /// The standard metric and English units of the category, converted by
        /// <see cref="StandardUnitConverter"/>; a category with one unit is not configurable.
        /// </summary>
        internal UnitGroup(UnitCategory category)
        {
            this.category = category;
            StandardUnitConverter.GetUnits(category, out string metricName, out string englishName, out UnitSystemConverter toEnglish);
            this.metric = new Unit(metricName, () => metricName, value => value);
            this.units = new Dictionary<string, Unit> { { metricName, this.metric } };
            if (englishName != metricName)
            {
                this.english = new Unit(englishName, () => englishName, toEnglish);
                this.units.Add(englishName, this.english);
            }
        }

        /// <summary>
        /// A group named in each form (display, singular, plural and singular with their short
        /// forms) for the given system; a null system means one unit serves both systems.
        /// </summary>
        internal UnitGroup(UnitNames display, UnitNames singular, UnitNames plural, UnitNames singularFull, UnitSystem unitSystem, string[] allowString = null)
        {
            this.category = UnitCategory.Other;
            this.allowString = allowString;
            this.metric = new Unit(plural.MetricShortName ?? display.MetricName, () => display.MetricName, value => value);
            this.units = new Dictionary<string, Unit> { { this.metric.Key ?? string.Empty, this.metric } };
            if (unitSystem != null && display.EnglishName != display.MetricName)
            {
                this.english = new Unit(plural.EnglishShortName ?? display.EnglishName, () => display.EnglishName, value => value);
                this.units[this.english.Key ?? string.Empty] = this.english;
            }
        }
#endregion

    }
}
