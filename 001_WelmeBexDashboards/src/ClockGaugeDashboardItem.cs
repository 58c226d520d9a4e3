using WelmeBex.Core.Logging;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources;
using WelmeBex.Resources.FileParsing.DOM;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings.Dashboards;

namespace WelmeBex.Dashboards
{
    public sealed class ClockGaugeDashboardItem : DashboardItem
    {
        #region Properties
        public override DashboardItemType DashboardItemType => DashboardItemType.Clock;

        public override GaugeConfiguration ViewSettings => gaugeConfiguration;

        public override IGaugeView View  => gaugeView;
        /// <summary>
        /// Clock gauges must keep a square layout.
        /// </summary>
        public override bool CanHaveNonSquareLayout => false;

        #endregion

        private readonly ClockGaugeConfiguration gaugeConfiguration;
        private IClockGaugeView? gaugeView;

        /// <summary>
        /// A box of this kind of item, which a page fills from its file (FromXml).
        /// </summary>
        internal ClockGaugeDashboardItem()
            : base(null, null, null)
        {
        }

        internal ClockGaugeDashboardItem(LoggableItem loggableItem, PanelLayoutLocation location, SingleDashboardPage parent, ClockGaugeConfiguration gaugeConfiguration)
            : base(loggableItem, location, parent)
        {
            this.gaugeConfiguration = gaugeConfiguration;
        }

        #region Create / Update / Save
        public override void Inflate(PlatformContext context, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
        {
            gaugeView ??= ClockGaugeView.Create(context, gaugeConfiguration, dashboardPreferences, messageLogService);
        }

        /// <summary>
        /// Remove this item from the view
        /// </summary>
        public override void Deflate()
        {
            gaugeView = null;
        }

        public override void SetValue(double value)
        {
            // Unlike ResetCurrentValue, this has no null check and throws when the view is not
            // inflated.
            gaugeView.SetValue(value);
        }

        public override void SetDefaultsFromLoggableItem()
        {
            base.SetDefaultsFromLoggableItem();

            // Show current value
            gaugeConfiguration.ShowDigitalInCenter = DashboardConstants.ShowValueInCenterDefault;
            // These defaults are set before configureGaugeFromLoggableItem runs, so the scaling
            // values it computes are applied on top of them.
            gaugeConfiguration.ValueTextColor = DashboardConstants.ValueTextColorDefault;

            // Configure a couple things
            configureGaugeFromLoggableItem();
        }

        protected override void configureGaugeFromLoggableItem()
        {
            float minimumValue = (float)LoggableItem.MinimumValue;
            float maximumValue = (float)LoggableItem.MaximumValue;

            // Border width and line scale go along with each other
            float proportionOfHeight = maximumValue != 0 ? (float)(maximumValue - minimumValue) / maximumValue : 1f;

            gaugeConfiguration.ArcColor = DashboardConstants.ArcColorDefault;
            gaugeConfiguration.ArcWidth = ClockGaugeView.ARC_Width * proportionOfHeight;

            gaugeConfiguration.NeedleColor = DashboardConstants.ArcColorDefault;
            gaugeConfiguration.NeedleEdgeWidth = ClockGaugeView.NEEDLE_Edge_Width * proportionOfHeight;
            gaugeConfiguration.NeedlePaddingAmount = ClockGaugeView.NEEDLE_Padding_Amount * proportionOfHeight;

            // Set default to true, we don't want to turn it off if a user has specifically turned it on
            gaugeConfiguration.ShowScale = true;
            gaugeConfiguration.MajorTicks = ClockGaugeView.MAJOR_TICKS_Default;
            gaugeConfiguration.ScaleStart = (double)LoggableItem.MinimumValue;
            gaugeConfiguration.ScaleEnd = (double)LoggableItem.MaximumValue;
            gaugeConfiguration.ScaleColor = DashboardConstants.LabelColorDefault;
            // The scale follows the item's own minimum and maximum, not the proportion computed
            // above.
            gaugeConfiguration.UseKiloForTicks = true;
        }

        /// <summary>
        /// Reset the current value back to zero
        /// </summary>
        public override void ResetCurrentValue()
        {
            gaugeView?.SetValue(0.0);
        }

        public override void Refresh()
        {
            // Display the changes in the thread loop
            gaugeView?.InvalidateLayout();
        }

        public override void ChangesMade(bool saveToFile)
        {
            // Pass along the update to the display
            if (gaugeView != null)
            {
                // Create a new object to force a re-draw
                var createNewDisplayObject = gaugeConfiguration.CreateNewObject() as ClockGaugeConfiguration;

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
