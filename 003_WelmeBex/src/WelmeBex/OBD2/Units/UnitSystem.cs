using System.Collections.Generic;

namespace WelmeBex.OBD2.Units
{
    public partial class UnitSystem
    {
        /// <summary>
        /// Flag marking a unit system whose category mapping should not change after setup.
        /// </summary>
        private bool isImmutable;
        private Dictionary<UnitCategory, string> configuration;
        private string description;
        private static readonly string FileVersion = "1.0";
        /// <summary>
        /// Metric and English are the two shared systems that unit groups below refer to through
        /// UnitSystem.Metric and UnitSystem.English.
        /// </summary>
        private static readonly UnitSystem metric = new UnitSystem("Metric", isMetric: true);
        private static readonly UnitSystem english = new UnitSystem("English", isMetric: false);

        private readonly bool isMetric;

        private UnitSystem(string description, bool isMetric)
        {
            this.description = description;
            this.isMetric = isMetric;
            this.configuration = new Dictionary<UnitCategory, string>();
            this.isImmutable = true;
        }

        public static UnitSystem Metric => metric;

        public static UnitSystem English => english;

        public string Description => this.description;

        /// <summary>
        /// True when values are shown in the metric units of their groups.
        /// </summary>
        public bool IsMetric => this.isMetric;

        public override string ToString() => this.description;

        /// <summary>
        /// False for Metric and English, whose units are fixed; a custom system takes a unit per group.
        /// </summary>
        public bool IsImmutable => this.isImmutable;

        /// <summary>
        /// Shows the group's category in the unit of the given descriptive form (its key).
        /// </summary>
        public void SetUnit(UnitGroup unitGroup, string unitDescriptive)
        {
            if (this.isImmutable)
            {
                throw new System.InvalidOperationException($"The units of the {this.description} system are fixed.");
            }

            this.configuration[unitGroup.Category] = unitDescriptive;
        }

        /// <summary>
        /// True when values of the group are shown in its English unit: the one set for its category,
        /// else the system's own.
        /// </summary>
        public bool IsEnglish(UnitGroup unitGroup) =>
            unitGroup != null && this.configuration.TryGetValue(unitGroup.Category, out string descriptive) ? descriptive == unitGroup.English?.Descriptive : !this.isMetric;

        /// <summary>
        /// The unit values of the group are shown in.
        /// </summary>
        public Unit GetUnit(UnitGroup unitGroup) => IsEnglish(unitGroup) && unitGroup.English != null ? unitGroup.English : unitGroup.Metric;

        /// <summary>
        /// The unit distances are shown in.
        /// </summary>
        public Unit DistanceUnit => GetUnit(UnitGroups.Distance);

        /// <summary>
        /// A changeable "Custom" system that starts with this one's units.
        /// </summary>
        public UnitSystem ToCustom()
        {
            var custom = new UnitSystem("Custom", this.isMetric) { isImmutable = false };
            foreach (KeyValuePair<UnitCategory, string> pair in this.configuration)
            {
                custom.configuration[pair.Key] = pair.Value;
            }

            return custom;
        }
    }
}
