using System.Collections.Generic;

namespace WelmeBex.OBD2.Enhanced
{
    public class VehicleFeatureGroup
    {
        /// <summary>
        /// The list is created once and handed out by reference, so callers change it in place.
        /// </summary>
        private readonly List<IVehicleFeature> vehicleFeatures = new List<IVehicleFeature>();
        private IVehicleFeature selectedFeature;

        /// <summary>
        /// List of the available vehicle feature options
        /// </summary>
        public List<IVehicleFeature> VehicleFeatures => vehicleFeatures;

        /// <summary>
        /// The selected vehicle feature from this group
        /// </summary>
        public IVehicleFeature SelectedFeature
        {
            get;
            set;
        }
    }
}
