using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters
{
    public class UnitedBounds
    {
        private readonly UnitGroup unitGroup;
        private readonly Bounds metricBounds;

        /// <summary>
        /// Shared range for percentage values, reused instead of building a new one for each
        /// parameter.
        /// </summary>
        public static readonly UnitedBounds Percentage;

        /// <summary>
        /// Only the metric range is stored; any other unit system has to be derived from it.
        /// </summary>
        internal Bounds Metric
        {
            get;
        }
    }
}
