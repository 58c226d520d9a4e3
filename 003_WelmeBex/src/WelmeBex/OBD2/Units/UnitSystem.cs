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
        private static readonly string FileVersion;
        /// <summary>
        /// Metric and English are the two shared systems that unit groups below refer to through
        /// UnitSystem.Metric and UnitSystem.English.
        /// </summary>
        private static readonly UnitSystem metric;
        private static readonly UnitSystem english;
    }
}
