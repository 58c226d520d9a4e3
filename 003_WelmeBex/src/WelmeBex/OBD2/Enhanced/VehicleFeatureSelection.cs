using System.Collections.Generic;

namespace WelmeBex.OBD2.Enhanced
{
    public class VehicleFeatureSelection
    {
        private List<VehicleFeatureGroup> featureGroups;
        private bool supportsFeatureSelection;
        private string[] selectedFeatures;

        /// <summary>
        /// The feature group objects
        /// </summary>
        public List<VehicleFeatureGroup> FeatureGroups
        {
            get;
            internal set;
        }

        /// <summary>
        /// Indicates if this module has any feature selection. This should be used as an initial test for feature selection before trying any selection operations.
        /// </summary>
        /// <value><c>true</c> if this instance has feature selection; otherwise, <c>false</c>.</value>
        public bool HasFeatureSelection
        {
            get
            {
                // Needs both the support flag and a non-null, non-empty group list; any one
                // missing gives false.
                if (SupportsFeatureSelection && FeatureGroups != null)
                {
                    return FeatureGroups.Count > 0;
                }

                return false;
            }
        }

        /// <summary>
        /// Denotes this module (ECU) supports more than the default feature selection
        /// </summary>
        /// <value><c>true</c> if supports feature selection; otherwise, <c>false</c>.</value>
        public bool SupportsFeatureSelection
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets or sets the selected feature names. 
        /// </summary>
        /// <value>The selected features names. This will be null if the module does not have feature selection.</value>
        public string[] SelectedFeatures
        {
            get;
            internal set;
        }
    }
}
