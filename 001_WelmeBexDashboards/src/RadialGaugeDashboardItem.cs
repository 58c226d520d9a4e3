namespace WelmeBex.Dashboards
{
    using WelmeBex.Core.Logging;
    using WelmeBex.Dashboards.Gauges;
    using WelmeBex.Utilities;
    using WelmeBex.Utilities.Settings.Dashboards;

    /// <summary>
    /// Defines an item displayed in a dashboard which contains a radial gauge.
    /// </summary>
    public sealed class RadialGaugeDashboardItem : DashboardItem
    {
        private readonly RadialGaugeConfiguration gaugeConfiguration;
        private RadialGaugeView gaugeView;

        /// <summary>
        /// A box of this kind of item, which a page fills from its file (FromXml).
        /// </summary>
        internal RadialGaugeDashboardItem()
            : base(null, null, null)
        {
        }

        /// <summary>
        /// Initializes an instance of the RadialGaugeDashboardItem class.
        /// </summary>
        internal RadialGaugeDashboardItem(LoggableItem loggableItem, PanelLayoutLocation location, SingleDashboardPage parent, RadialGaugeConfiguration gaugeConfiguration)
            : base(loggableItem, location, parent)
        {
            this.gaugeConfiguration = gaugeConfiguration;
        }

        public override DashboardItemType DashboardItemType => DashboardItemType.RadialGauge;

        public override GaugeConfiguration ViewSettings => this.gaugeConfiguration;

        public override IGaugeView View => this.gaugeView;

        /// <summary>
        /// Typed access to the radial view; null until Inflate and after Deflate.
        /// </summary>
        public RadialGaugeView GaugeView => this.gaugeView;

        /// <summary>
        /// Creates a view and any dependent actions within the view to prepare it for
        /// displaying data.
        /// </summary>
        public override void Inflate(PlatformContext context, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
        {
            // Creates a new view from the stored configuration; the last value shown is not kept.
            this.gaugeView = new RadialGaugeView(context, this.gaugeConfiguration, dashboardPreferences, messageLogService);
        }

        /// <summary>
        /// Removes the view for this dashboard item.
        /// </summary>
        public override void Deflate()
        {
            // Dropping the reference is the only teardown; no events are attached.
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
            // The view takes the current configuration before the optional save.
            this.gaugeView.Configure(this.gaugeConfiguration);

            base.ChangesMade(saveToFile);
        }
    }
}
