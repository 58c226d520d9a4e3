using WelmeBex.Dashboards.Gauges;

namespace WelmeBex.Dashboards
{
    /// <summary>
    /// Class used to send information back after adding a new gauge
    /// </summary>
    public class AddNewDisplayState
    {
        // Required properties
        /// <summary>
        /// Location suggested for placing where we want it
        /// </summary>
        public required PanelLayoutLocation SuggestedLocation { get; init; }
        /// <summary>
        /// Dashboard the new item is being added to
        /// </summary>
        public required SingleDashboardPage DashboardPage { get; init; }
        /// <summary>
        /// Event to call after adding a new display
        /// </summary>
        public required Action OnNewDisplayAdded { get; init; }

        // Optional properties
        /// <summary>
        /// Type of display that is being added
        /// </summary>
        public DashboardItemType DisplayType { get; set; } = DashboardItemType.Unknown;
        /// <summary>
        /// Dashboard item being added if changing or editing an existing dashboard item
        /// </summary>
        public DashboardItem? DashboardItem { get; set; } = null;
        /// <summary>
        /// Configuration for an arc gauge being added
        /// </summary>
        public ArcGaugeLocation ArcGaugeLocation { get; set; } = ArcGaugeLocation.Left;
        /// <summary>
        /// Configuration for a clock gauge
        /// </summary>
        public ClockGaugeShape ClockGaugeShape { get; set; } = ClockGaugeShape.Round;
    }
}
