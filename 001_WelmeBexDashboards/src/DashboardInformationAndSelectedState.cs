/*
 * Pairs a stored dashboard's information with the active vehicle and tracks its selector state.
 * The state read at construction stays fixed in InitialSelectedState, while SelectedState can be
 * changed, so callers can compare the two.
 */
using WelmeBex.Utilities.DashboardManagement.Repository;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Dashboards
{
    public class DashboardInformationAndSelectedState
    {
        private readonly DashboardInformation dashboardInformation;
        private readonly DashboardSelectorSelectionStates initialSelectedState;
        private DashboardSelectorSelectionStates selectedState;
        private readonly Vehicle activeVehicle;

        public DashboardInformationAndSelectedState(DashboardInformation dashboardInformation,
                                                    Vehicle activeVehicle)
        {
            this.dashboardInformation = dashboardInformation;
            initialSelectedState = dashboardInformation.SelectionState;
            selectedState = initialSelectedState;
            this.activeVehicle = activeVehicle;
        }

        public DashboardInformation DashboardInformation => dashboardInformation;

        public DashboardSelectorSelectionStates InitialSelectedState => initialSelectedState;

        public DashboardSelectorSelectionStates SelectedState
        {
            get => selectedState;
            // Any value is stored as given, and it is never written back to
            // DashboardInformation.SelectionState.
            set { selectedState = value; }
        }

        public Vehicle ActiveVehicle => activeVehicle;
    }
}
