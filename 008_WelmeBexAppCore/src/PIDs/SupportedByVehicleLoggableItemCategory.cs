using WelmeBex.OBD2.Parameters;
using WelmeBex.Utilities;

namespace WelmeBex.AppCore.PIDs
{
    /// <summary>
    /// Category that can hide parameters the vehicle does not report as supported, with a toggle to
    /// show them all.
    /// </summary>
    public class SupportedByVehicleLoggableItemCategory : LoggableItemCategory
    {
        private readonly HashSet<PID> vehicleSupportedPidFilter;
        /// <summary>
        /// if set to false, we will present "supported by vehicle" and "all" options
        /// </summary>
        private readonly bool displayAllOrVehicleSupportedOption; // used for Custom PIDs, they're always all supported by the vehicle
        /// <summary>
        /// Flipped by the toggle; starts false.
        /// </summary>
        private bool isDisplayingVehicleSupportedOption;

        public SupportedByVehicleLoggableItemCategory(string name, bool isSingleSelection, HashSet<PID> vehicleSupportedPidFilter, bool displayAllOrVehicleSupportedOption) : base(name, isSingleSelection)
        {
            this.vehicleSupportedPidFilter = vehicleSupportedPidFilter;
            this.displayAllOrVehicleSupportedOption = displayAllOrVehicleSupportedOption;
        }

        protected override IEnumerable<LoggableItemOption> FilteredItems
        {
            // also filtered by whether the vehicle supports it, unless all are shown
            get => this.displayAllOrVehicleSupportedOption || this.isDisplayingVehicleSupportedOption
                ? base.FilteredItems
                : base.FilteredItems.Where(option => this.vehicleSupportedPidFilter.Contains(option.Item.PID));
        }

        /// <summary>
        /// The toggle is shown only when the all-or-supported choice was not disabled at
        /// construction.
        /// </summary>
        public override bool DisplaySelectionOptions => this.displayAllOrVehicleSupportedOption is false;

        public override string SelectionOptionName
        {
            get
            {
                return "Show unsupported by vehicle";
            }
        }

        protected override void ToggleSelectionOptionCore()
        {
            this.isDisplayingVehicleSupportedOption = !this.isDisplayingVehicleSupportedOption;

            // DisplayItems depends on the toggle, so it is re-announced for bound views to
            // refresh.
            this.OnPropertyChanged(nameof(DisplaySelectionOptions));
            this.OnPropertyChanged(nameof(DisplayItems));
        }
    }
}
