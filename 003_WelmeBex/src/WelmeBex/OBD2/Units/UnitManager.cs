/*
 * Defines a unit and a unit group. A unit holds its key, delegates that give its name and
 * description, and a converter from metric. A group keeps its units in a dictionary by key,
 * together with its category, its metric unit and an optional English unit.
 */
using WelmeBex.OBD2;
using WelmeBex.OBD2.Logging;
using WelmeBex.Resources;
using System;
using System.Collections.Generic;
using System.Timers;

namespace WelmeBex.OBD2.Units
{
    public partial class Unit
    {
        /// <summary>
        /// The delegates are stored, not called, so Name and Description are produced again on each
        /// read.
        /// </summary>
        internal Unit(string key, UnitNameProviderDelegate getName, UnitSystemConverter convertFromMetric)
        {
            this.key = key;
            this.getName = getName;
            // The description starts out equal to the name. The lambda captures the getName
            // parameter, not the field, so replacing GetName later does not change the
            // description.
            this.getDescription = () => getName();
            this.convertFromMetric = convertFromMetric;
        }

        #region Properties: Unit

        public string Key
        {
            get { return key; }
            internal set { key = value; }
        }
        private string key;
        /// <summary>
        /// This is the long form
        /// </summary>
        public string Name => GetName();
        internal UnitNameProviderDelegate GetName
        {
            get { return getName; }
            set { getName = value; }
        }
        private UnitNameProviderDelegate getName;

        public string Description => GetDescription();

        /// <summary>
        /// The form a unit system stores the unit by: its key, which finds it again in its group.
        /// </summary>
        public string Descriptive => Key;
        internal Func<string> GetDescription
        {
            get { return getDescription; }
            set { getDescription = value; }
        }
        private Func<string> getDescription;

        public UnitSystemConverter ConvertFromMetric
        {
            get { return convertFromMetric; }
            internal set { convertFromMetric = value; }
        }
        private UnitSystemConverter convertFromMetric;
        #endregion
    }

    public partial class UnitGroup
    {
        #region Static Unit Keys
        internal static readonly string OtherMetricKey;
        internal static readonly string OtherEnglishKey;
        #endregion
        private readonly Dictionary<string, Unit> units;

        /// <summary>
        /// An unknown key throws KeyNotFoundException, as Dictionary indexing does; a null key
        /// throws ArgumentNullException.
        /// </summary>
        internal Unit this[string key] => units[key];

        public UnitCategory Category => category;

        /// <summary>
        /// A group counts as configurable only when it has an English unit; a null English unit
        /// makes it false.
        /// </summary>
        public bool IsConfigurable => english != null;

        public Unit Metric => metric;

        public Unit English => english;
        /// <summary>
        /// This is a live view of the dictionary's values, and Dictionary does not guarantee their
        /// order.
        /// </summary>
        public IEnumerable<Unit> All => units.Values;
        private readonly UnitCategory category;
        private readonly Unit metric;
        private readonly Unit english;
        private readonly string[] allowString;
    }
}
