/*
 * Pairs a metric range with an optional unit group; only the metric range is exposed, through
 * Metric.
 */
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters
{
    public partial class UnitedBounds
    {
        /// <summary>
        /// Stays null when the one-argument constructor is used.
        /// </summary>
        private readonly UnitGroup unitGroup;
        private readonly Bounds metricBounds;

        /// <summary>
        /// A shared 0 to 100 range with no unit group.
        /// </summary>
        public static readonly UnitedBounds Percentage = new UnitedBounds(new Bounds(0, 100));

        internal Bounds Metric => this.metricBounds;

        public UnitedBounds(Bounds metricBounds)
        {
            this.metricBounds = metricBounds;
        }

        public UnitedBounds(Bounds metricBounds, UnitCategory unitCategory)
        {
            this.metricBounds = metricBounds;
            this.unitGroup = new UnitGroup(unitCategory);
        }
    }
}
