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
    }
}
