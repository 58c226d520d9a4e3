using WelmeBex.Core.Logging;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources;
using WelmeBex.Resources.FileParsing.DOM;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Dashboards
{
    public sealed class ArcGaugeDashboardItem : DashboardItem
    {
        #region Properties
        public override DashboardItemType DashboardItemType => DashboardItemType.ArcGauge;

        public override GaugeConfiguration ViewSettings => gaugeConfiguration;

        public override IGaugeView View => gaugeView;

        public ArcGaugeView GaugeView => gaugeView;
        #endregion

        private readonly ArcGaugeConfiguration gaugeConfiguration;
        private ArcGaugeView gaugeView;

        /// <summary>
        /// A box of this kind of item, which a page fills from its file (FromXml).
        /// </summary>
        internal ArcGaugeDashboardItem()
            : base(null, null, null)
        {
        }

        internal ArcGaugeDashboardItem(LoggableItem loggableItem, PanelLayoutLocation location, SingleDashboardPage parent, ArcGaugeConfiguration gaugeConfiguration)
            : base(loggableItem, location, parent)
        {
            this.gaugeConfiguration = gaugeConfiguration;
        }

        #region Create / Update / Save
        /// <summary>
        /// Inflate is idempotent; an existing view is reused.
        /// </summary>
        public override void Inflate(PlatformContext context, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
        {
            // Don't do twice
            if (gaugeView == null)
            {
                // Full configuration
                gaugeView = new ArcGaugeView(context, gaugeConfiguration, dashboardPreferences, messageLogService);
            }
        }

        /// <summary>
        /// Clear out gauges and layouts
        /// </summary>
        public override void Deflate()
        {
            gaugeView = null;
        }

        public override void SetValue(double value)
        {
            // Throws if called before Inflate or after Deflate, because gaugeView is null then.
            gaugeView.SetValue(value);
        }

        /// <summary>
        /// Unlike the clock item, this does not check for null, so the drawing thread must not
        /// refresh a deflated arc item.
        /// </summary>
        public override void Refresh()
        {
            // Display the changes in the thread loop
            gaugeView.InvalidateLayout();
        }

        public override void ChangesMade(bool saveToFile)
        {
            // Pass along the update to the display
            if (gaugeView != null)
            {
                // Create a new object to force a re-draw
                var createNewDisplayObject = gaugeConfiguration.CreateNewObject() as ArcGaugeConfiguration;

                var context = VehicleReason.Locator.GetService<PlatformContext>();
                var dashboardPreferences = VehicleReason.Locator.GetService<IDashboardPreferences>();
                var messageLogService = VehicleReason.Locator.GetService<IMessageLogService>();

                gaugeView.Inflate(context, dashboardPreferences, messageLogService);

                // Pass on the save to disk command
                base.ChangesMade(saveToFile);
            }
        }
        #endregion
    }
}
