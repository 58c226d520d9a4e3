using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Represents a collection of units
    /// </summary>
    public class UnitGroup
    {

        /// <summary>
        /// Key for other metric units; set in the static constructor.
        /// </summary>
        internal static readonly string OtherMetricKey;
        /// <summary>
        /// Key for other English units; set in the static constructor.
        /// </summary>
        internal static readonly string OtherEnglishKey;

        /// <summary>
        /// Runs once, before the first use of the class, to set the keys.
        /// </summary>
        static UnitGroup()
        {
        }

        #region Fields

        /// <summary>
        /// Units by key; the indexer throws KeyNotFoundException when a key is missing.
        /// </summary>
        private Dictionary<string, Unit> units;
        /// <summary>
        /// Category the group's units belong to.
        /// </summary>
        private UnitCategory category;
        #endregion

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
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitGroup"/> class.
        /// </summary>
        /// <param name="category">The unit category.</param>
        /// <param name="unit">The unit of measure.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UnitGroup(UnitCategory category, Unit unit)
        {
        }
#endregion

        #region Indexers

        /// <summary>
        /// Retrieves the unit of measure associated with the specified <paramref name="key"/>.
        /// </summary>
        /// <param name="key">The key.</param>
        internal Unit this[string key]
        {
            // Throws KeyNotFoundException for an unknown key; it never returns null.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return units[key]; }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the category of unit the <see cref="UnitGroup"/> contains.
        /// </summary>
        public UnitCategory Category
        {
            // Private setter keeps the category fixed from outside.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether the units are configurable. If false, <see cref="Metric"/> will be set to the only unit.
        /// </summary>
        public bool IsConfigurable
        {
            // False when the group holds only one unit.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Gets the metric unit. If <see cref="IsConfigurable"/> is false, this will be set to the only available unit.
        /// </summary>
        public Unit Metric
        {
            // The only unit when the group is not configurable.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Gets the english unit. If <see cref="IsConfigurable"/> is false, this will be null.
        /// </summary>
        public Unit English
        {
            // Null when the group is not configurable.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        /// <summary>
        /// Gets an enumerator containing all possible units.
        /// </summary>
        public IEnumerable<Unit> All
        {
            // Every unit in the group.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
#endregion
    }
}
