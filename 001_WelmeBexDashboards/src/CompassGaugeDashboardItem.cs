/*
 * Wraps a compass gauge for a dashboard page: it holds a CompassGaugeConfiguration and builds a
 * CompassGaugeView from it on demand. The usual order is SetDefaultsFromLoggableItem to fill in
 * colours, Inflate to build the view, then SetValue and Refresh while it is shown. Deflate drops
 * the view. ChangesMade re-inflates the view and passes the save request on to the base.
 */
using WelmeBex.Core.Graphics;
using WelmeBex.Core.Logging;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings.Dashboards;

namespace WelmeBex.Dashboards
{
    public sealed class CompassGaugeDashboardItem : DashboardItem
    {
        #region Properties
        public override DashboardItemType DashboardItemType => DashboardItemType.CompassGauge;

        public override GaugeConfiguration ViewSettings => gaugeConfiguration;

        public override IGaugeView View => gaugeView;

        public CompassGaugeView GaugeView => gaugeView;
        #endregion

        /// <summary>
        /// The configuration that the defaults below write into and that Inflate hands to the
        /// view's constructor.
        /// </summary>
        private readonly CompassGaugeConfiguration gaugeConfiguration;
        /// <summary>
        /// Null until Inflate and again after Deflate. SetValue and Refresh use it without a check,
        /// so call them only while the item is inflated.
        /// </summary>
        private CompassGaugeView gaugeView;

        /// <summary>
        /// A box of this kind of item, which a page fills from its file (FromXml).
        /// </summary>
        internal CompassGaugeDashboardItem()
            : base(null, null, null)
        {
        }

        internal CompassGaugeDashboardItem(LoggableItem loggableItem, PanelLayoutLocation location, SingleDashboardPage parent, CompassGaugeConfiguration gaugeConfiguration)
            : base(loggableItem, location, parent)
        {
            this.gaugeConfiguration = gaugeConfiguration;
        }

        #region Create / Update / Save
        /// <summary>
        /// The base defaults run first, then the centre-value flag, then the colour step. That step
        /// reads LoggableItem, so the item must already be set.
        /// </summary>
        public override void SetDefaultsFromLoggableItem()
        {
            base.SetDefaultsFromLoggableItem();

            // Show current value
            gaugeConfiguration.ShowDigitalInCenter = DashboardConstants.ShowValueInCenterDefault;

            // Configure a couple things
            configureGaugeFromLoggableItem();
        }

        protected override void configureGaugeFromLoggableItem()
        {
            float minimumValue = (float)LoggableItem.MinimumValue;
            float maximumValue = (float)LoggableItem.MaximumValue;

            // The compass range is used only when both limits are zero. For example, 0 and 0
            // switch to the compass constants, while 0 and 100, or -10 and 0, keep their own
            // limits.
            if (minimumValue == 0.0 && maximumValue == 0.0)
            {
                // Compass gauge has a 360 degree range by default
                minimumValue = (float)CompassGaugeConfiguration.CompassMinValue;
                maximumValue = (float)CompassGaugeConfiguration.CompassMaxValue;
            }

            // Border width and line scale go along with each other
            float proportionOfHeight = maximumValue != 0 ? (float)(maximumValue - minimumValue) / maximumValue : 1f;

            gaugeConfiguration.FaceColor = ColorManager.Instance.GetColor(StandardColorNames.White);

            // Text color
            gaugeConfiguration.ValueTextColor = DashboardConstants.ValueTextColorDefault;

            // Scale markings
            gaugeConfiguration.MajorTickColor = DashboardConstants.LabelColorDefault;
            gaugeConfiguration.MinorTickColor = DashboardConstants.LabelColorDefault;
            gaugeConfiguration.ContentColor = DashboardConstants.LabelColorDefault;

            // Arrow
            gaugeConfiguration.ArrowColor = DashboardConstants.ArrowColorDefault;
        }

        /// <summary>
        /// Later calls keep the existing view, so configuration edits reach it through ChangesMade
        /// rather than through this method.
        /// </summary>
        public override void Inflate(PlatformContext context, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
        {
            // Don't do twice
            if (gaugeView == null)
            {
                // Full configuration
                gaugeView = new CompassGaugeView(context, gaugeConfiguration, dashboardPreferences, messageLogService);
            }
        }

        /// <summary>
        /// remove graphics objects
        /// </summary>
        public override void Deflate()
        {
            // The next Inflate builds a fresh view from the same configuration.
            gaugeView = null;
        }

        public override void SetValue(double value)
        {
            gaugeView.SetValue(value);
        }

        public override void Refresh()
        {
            // Display changes again in editor
            gaugeView.InvalidateLayout();
        }

        /// <summary>
        /// While the item is not inflated this does nothing, not even the save. Otherwise it
        /// re-inflates the existing view and then lets the base act on saveToFile.
        /// </summary>
        public override void ChangesMade(bool saveToFile)
        {
            // Pass along the update to the display
            if (gaugeView != null)
            {
                // Create a new object to force a re-draw
                var createNewDisplayObject = gaugeConfiguration.CreateNewObject() as CompassGaugeConfiguration;

                // The locator supplies the same three services that Inflate takes as parameters,
                // since this method receives only the save flag.
                var context = VehicleReason.Locator.GetService<PlatformContext>();
                var dashboardPreferences = VehicleReason.Locator.GetService<IDashboardPreferences>();
                var messageLogService = VehicleReason.Locator.GetService<IMessageLogService>();

                gaugeView.Inflate(context,  dashboardPreferences, messageLogService);

                // Pass on the save to disk command
                base.ChangesMade(saveToFile);
            }
        }
        #endregion
    }
}
