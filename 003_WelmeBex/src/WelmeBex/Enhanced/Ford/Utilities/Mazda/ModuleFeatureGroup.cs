using WelmeBex.Enhanced.Ford.Tables;
using System.Collections.Generic;

namespace WelmeBex.Enhanced.Ford.Utilities.Mazda
{
    /// <summary>
    /// Represents a logical group of ECUs (modules) with multiple
    /// variants that contain different parameters.
    /// </summary>
    public class ModuleFeatureGroup
    {
        /// <summary>
        /// Variants of one logical module; each variant may expose different parameters.
        /// </summary>
        private readonly List<IMazdaModuleGroupNumber> modules;
        /// <summary>
        /// Readonly, so whether the user must pick a feature is fixed when the group is built.
        /// </summary>
        private readonly bool requiresUserSelection;
        /// <summary>
        /// The only mutable field; it changes through SelectedFeature after construction.
        /// </summary>
        private string selectedFeature;
        private readonly VehicleFeatureCategory featureCategory;
        internal IEnumerable<IMazdaModuleGroupNumber> Modules { get; }
        public bool RequiresUserSelection { get; }
        public string Identifier { get; }
        public IEnumerable<string> Features { get; }
        public string SelectedFeature { get; set; }
        public VehicleFeatureCategory FeatureCategory { get; }
    }
}
