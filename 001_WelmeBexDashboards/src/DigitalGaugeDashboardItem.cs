namespace WelmeBex.Dashboards
{
    using WelmeBex.Core.Logging;
    using WelmeBex.Dashboards.Gauges;
    using WelmeBex.Utilities;
    using WelmeBex.Utilities.Settings.Dashboards;

    /// <summary>
    /// Defines an item displayed in a dashboard which contains a digital gauge.
    /// </summary>
    public sealed class DigitalGaugeDashboardItem : DashboardItem
    {
        private readonly DigitalGaugeConfiguration gaugeConfiguration;
        /// <summary>
        /// Null until Inflate and again after Deflate; SetValue and ChangesMade need an inflated
        /// view.
        /// </summary>
        private DigitalGaugeView gaugeView;

        /// <summary>
        /// A box of this kind of item, which a page fills from its file (FromXml).
        /// </summary>
        internal DigitalGaugeDashboardItem()
            : base(null, null, null)
        {
        }

        /// <summary>
        /// Initializes an instance of the DigitalGaugeDashboardItem class.
        /// </summary>
        internal DigitalGaugeDashboardItem(LoggableItem loggableItem, PanelLayoutLocation location, SingleDashboardPage parent, DigitalGaugeConfiguration gaugeConfiguration)
            : base(loggableItem, location, parent)
        {
            this.gaugeConfiguration = gaugeConfiguration;
        }

        public override DashboardItemType DashboardItemType => DashboardItemType.DigitalGauge;

        public override GaugeConfiguration ViewSettings => this.gaugeConfiguration;

        public override IGaugeView View => this.gaugeView;

        /// <summary>
        /// Creates a view and any dependent actions within the view to prepare it for
        /// displaying data.
        /// </summary>
        public override void Inflate(PlatformContext context, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
        {
            // Each Inflate makes a new view; the old one is dropped without any teardown.
            this.gaugeView = new DigitalGaugeView(context, this.gaugeConfiguration, dashboardPreferences, messageLogService);
            this.gaugeView.RootBinding = new WeakReference<LoggableItem>(this.LoggableItem);
        }

        /// <summary>
        /// Removes the view for this dashboard item.
        /// </summary>
        public override void Deflate()
        {
            // Dropping the reference is the only cleanup; the configuration stays for later saves
            // and inflates.
            this.gaugeView = null;
        }

        /// <summary>
        /// Sets the value of the view.
        /// </summary>
        /// <param name="value">New value to set in the view.</param>
        public override void SetValue(double value)
        {
            // Throws if called before Inflate or after Deflate.
            this.gaugeView.SetValue(value);
        }

        /// <summary>
        /// Refreshes the gauge with any new settings from the vehicle.
        /// </summary>
        public override void Refresh()
        {
        }

        /// <summary>
        /// Changes the dashboard in the gauges based on a user selection.
        /// </summary>
        public override void ChangesMade(bool saveToFile)
        {
            // Apply the edited configuration to the view before the base class may save, so the
            // screen and the file match.
            this.gaugeView.Configure(this.gaugeConfiguration);

            base.ChangesMade(saveToFile);
        }
    }
}
