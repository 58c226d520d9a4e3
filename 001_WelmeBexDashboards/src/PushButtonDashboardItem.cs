namespace WelmeBex.Dashboards
{
    using WelmeBex.Core.Logging;
    using WelmeBex.Dashboards.Gauges;
    using WelmeBex.Utilities;
    using WelmeBex.Utilities.Settings.Dashboards;

    /// <summary>
    /// Defines an item displayed in a dashboard which contains a push button.
    /// </summary>
    public sealed class PushButtonDashboardItem : DashboardItem
    {
        private readonly PushButtonGaugeConfiguration gaugeConfiguration;
        /// <summary>
        /// Null outside the Inflate to Deflate window; the frame size handler belongs to this view.
        /// </summary>
        private PushButtonGaugeView gaugeView;

        /// <summary>
        /// A box of this kind of item, which a page fills from its file (FromXml).
        /// </summary>
        internal PushButtonDashboardItem()
            : base(null, null, null)
        {
        }

        /// <summary>
        /// Initializes an instance of the PushButtonDashboardItem class.
        /// </summary>
        internal PushButtonDashboardItem(LoggableItem loggableItem, PanelLayoutLocation location, SingleDashboardPage parent, PushButtonGaugeConfiguration gaugeConfiguration)
            : base(loggableItem, location, parent)
        {
            this.gaugeConfiguration = gaugeConfiguration;
        }

        public override DashboardItemType DashboardItemType => DashboardItemType.PushButton;

        public override GaugeConfiguration ViewSettings => this.gaugeConfiguration;

        public override IGaugeView View => this.gaugeView;

        /// <summary>
        /// Creates a view and any dependent actions within the view to prepare it for
        /// displaying data.
        /// </summary>
        public override void Inflate(PlatformContext context, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
        {
            this.gaugeView = new PushButtonGaugeView(context, this.gaugeConfiguration, dashboardPreferences, messageLogService, this.parent.PushButtonGaugeResponder);
            // Only non-rectangle buttons follow the parent frame size; rectangles need no resize
            // handling.
            if (this.gaugeConfiguration.ButtonShape != ButtonShape.Rectangle)
            {
                this.parent.FrameSizeChanged += this.gaugeView.ParentFrameSizeChanged;
            }
        }

        /// <summary>
        /// Removes the view for this dashboard item.
        /// </summary>
        public override void Deflate()
        {
            // Unsubscribe before dropping the view so the parent keeps no handler for a discarded
            // view.
            if (this.gaugeConfiguration != null)
            {
                if (this.gaugeConfiguration.ButtonShape != ButtonShape.Rectangle)
                {
                    this.parent.FrameSizeChanged -= this.gaugeView.ParentFrameSizeChanged;
                }
            }

            this.gaugeView = null;
        }

        /// <summary>
        /// Sets the value of the view.
        /// </summary>
        /// <param name="value">New value to set in the view.</param>
        public override void SetValue(double value)
        {
            this.gaugeView.SetValue(value);
        }

        public override void SetDefaultsFromLoggableItem()
        {
        }

        protected override void configureGaugeFromLoggableItem()
        {
        }

        /// <summary>
        /// Resets the current value off the gauges to its default value.
        /// </summary>
        public override void ResetCurrentValue()
        {
            base.ResetCurrentValue();

            this.gaugeView.Reset();
        }

        /// <summary>
        /// Refreshes the gauge with any new settings from the vehicle.
        /// </summary>
        public override void Refresh()
        {
            // For push buttons, a refresh means going back to the default state.
            this.ResetCurrentValue();
        }

        /// <summary>
        /// Changes the dashboard in the gauges based on a user selection.
        /// </summary>
        public override void ChangesMade(bool saveToFile)
        {
            this.gaugeView.Configure(this.gaugeConfiguration);

            if (this.gaugeConfiguration.ButtonShape != ButtonShape.Rectangle)
            {
                // Removing first keeps the handler subscribed exactly once when ChangesMade runs
                // repeatedly; removing a handler that is not attached does nothing.
                this.parent.FrameSizeChanged -= this.gaugeView.ParentFrameSizeChanged;
                this.parent.FrameSizeChanged += this.gaugeView.ParentFrameSizeChanged;
            }
            else
            {
                // A shape changed to rectangle no longer needs frame size updates.
                this.parent.FrameSizeChanged -= this.gaugeView.ParentFrameSizeChanged;
            }

            base.ChangesMade(saveToFile);
        }
    }
}
