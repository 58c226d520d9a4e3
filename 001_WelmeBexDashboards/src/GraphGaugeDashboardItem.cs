namespace WelmeBex.Dashboards
{
    using WelmeBex.Core.Logging;
    using WelmeBex.Dashboards.Gauges;
    using WelmeBex.Utilities;
    using WelmeBex.Utilities.Settings.Dashboards;

    /// <summary>
    /// Defines an item displayed in a dashboard which contains a graph gauge.
    /// </summary>
    public sealed class GraphGaugeDashboardItem : DashboardItem
    {
        private readonly GraphGaugeConfiguration gaugeConfiguration;
        /// <summary>
        /// Null outside the Inflate to Deflate window.
        /// </summary>
        private GraphGaugeView gaugeView;

        /// <summary>
        /// A box of this kind of item, which a page fills from its file (FromXml).
        /// </summary>
        internal GraphGaugeDashboardItem()
            : base(null, null, null)
        {
        }

        /// <summary>
        /// Initializes an instance of the GraphGaugeDashboardItem class.
        /// </summary>
        internal GraphGaugeDashboardItem(LoggableItem loggableItem, PanelLayoutLocation location, SingleDashboardPage parent, GraphGaugeConfiguration gaugeConfiguration)
            : base(loggableItem, location, parent)
        {
            this.gaugeConfiguration = gaugeConfiguration;
        }

        public override DashboardItemType DashboardItemType => DashboardItemType.GraphGauge;

        public override GaugeConfiguration ViewSettings => this.gaugeConfiguration;

        public override IGaugeView View => this.gaugeView;

        /// <summary>
        /// Graphs may be laid out wider than tall, unlike the square default.
        /// </summary>
        public override bool CanHaveNonSquareLayout => true;

        /// <summary>
        /// Creates a view and any dependent actions within the view to prepare it for
        /// displaying data.
        /// </summary>
        public override void Inflate(PlatformContext context, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
        {
            // Creates a new view, so any earlier graph points are not carried over.
            this.gaugeView = new GraphGaugeView(context, this.gaugeConfiguration, dashboardPreferences, messageLogService);
            this.gaugeView.RootBinding = new WeakReference<LoggableItem>(this.LoggableItem);
        }

        /// <summary>
        /// Removes the view for this dashboard item.
        /// </summary>
        public override void Deflate()
        {
            this.gaugeView = null;
        }

        /// <summary>
        /// Sets the value of the view.
        /// </summary>
        /// <param name="value">New value to set in the view.</param>
        public override void SetValue(double value)
        {
            // Needs an inflated view; each value is passed on to the graph view.
            this.gaugeView.SetValue(value);
        }

        /// <summary>
        /// Resets the current value of the gauges to its default value.
        /// </summary>
        public override void ResetCurrentValue()
        {
            // The base reset comes first; the graph points are then cleared so no old trace stays
            // on screen.
            base.ResetCurrentValue();

            this.gaugeView.ClearGraphPoints();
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
            // The view is refreshed before the optional save so the screen and the stored settings
            // stay the same.
            this.gaugeView.Configure(this.gaugeConfiguration);

            base.ChangesMade(saveToFile);
        }
    }
}
