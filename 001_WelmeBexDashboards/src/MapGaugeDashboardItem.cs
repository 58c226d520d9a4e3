namespace WelmeBex.Dashboards
{
    using System;
    using WelmeBex.Core.Logging;
    using WelmeBex.Dashboards.Gauges;
    using WelmeBex.OBD2.Parameters;
    using WelmeBex.OBD2.Parameters.Responses;
    using WelmeBex.Utilities;
    using WelmeBex.Utilities.Settings.Dashboards;

    /// <summary>
    /// Defines an item displayed in a dashboard which contains a map gauge.
    /// </summary>
    public sealed class MapGaugeDashboardItem : DashboardItem
    {
        /// <summary>
        /// Latitude and longitude arrive as separate responses; each is kept until its partner
        /// arrives, so the map moves only when both are known.
        /// </summary>
        private double? lastLatitudeResponse;
        private double? lastLongitudeResponse;

        /// <summary>
        /// Created in Inflate from the view's map frame and cleared in Deflate; it is needed by
        /// position updates and by ResetCurrentValue.
        /// </summary>
        private IMapProvider mapProvider;
        private readonly MapGaugeConfiguration gaugeConfiguration;
        private MapGaugeView gaugeView;

        /// <summary>
        /// A box of this kind of item, which a page fills from its file (FromXml).
        /// </summary>
        internal MapGaugeDashboardItem()
            : base(null, null, null)
        {
        }

        /// <summary>
        /// Initializes an instance of the MapGaugeDashboardItem class.
        /// </summary>
        internal MapGaugeDashboardItem(LoggableItem loggableItem, PanelLayoutLocation location, SingleDashboardPage parent, MapGaugeConfiguration gaugeConfiguration)
            : base(loggableItem, location, parent)
        {
            this.gaugeConfiguration = gaugeConfiguration;
        }

        public override DashboardItemType DashboardItemType => DashboardItemType.MapGauge;

        public override GaugeConfiguration ViewSettings => this.gaugeConfiguration;

        public override IGaugeView View => this.gaugeView;

        public override bool CanHaveNonSquareLayout => true;

        /// <summary>
        /// Requests both GPS coordinates instead of the loggable item's PID, so the base PID is not
        /// used for maps.
        /// </summary>
        public override PID[] PIDs => [PID.GPSLatitude, PID.GPSLongitude];

        /// <summary>
        /// Sets the PID response to the dashboard item.
        /// </summary>
        /// <param name="pidResponse">PID response to the dashboard item.</param>
        public override void SetPIDResponse(PIDResponse pidResponse)
        {
            // Responses that are not PID-type or not GPS coordinates are ignored.
            if (pidResponse.ParameterType == ParameterType.PID)
            {
                switch (pidResponse.PID)
                {
                    case GpsPID gps when gps == PID.GPSLatitude:

                        // The formula result is converted to double; each new value replaces the
                        // stored one.
                        this.lastLatitudeResponse = Convert.ToDouble(pidResponse.ConvertFormula.Solve());
                        updateMapLocation();
                        break;

                    case GpsPID gps when gps == PID.GPSLongitude:

                        this.lastLongitudeResponse = Convert.ToDouble(pidResponse.ConvertFormula.Solve());
                        updateMapLocation();
                        break;
                }
            }
        }

        private void updateMapLocation()
        {
            // After the first fix, each later latitude or longitude update moves the map again,
            // combining the new value with the last one of the other axis.
            if (this.lastLatitudeResponse!=null && this.lastLongitudeResponse!=null)
            {
                this.mapProvider.CenterAndMarkLocation(this.lastLatitudeResponse.Value, this.lastLongitudeResponse.Value, true);
            }
        }

        /// <summary>
        /// Creates a view and any dependent actions within the view to prepare it for
        /// displaying data.
        /// </summary>
        public override void Inflate(PlatformContext context, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService)
        {
            this.gaugeView = new MapGaugeView(context, this.gaugeConfiguration, dashboardPreferences, messageLogService);

            // The provider is bound to this view's frame, so it must be created again after every
            // Inflate.
            this.mapProvider= context.MapProviderService.CreateMapProvider(this.gaugeView.MapFrame);
        }

        /// <summary>
        /// Removes the view for this dashboard item.
        /// </summary>
        public override void Deflate()
        {
            // The last coordinates are kept, so the next pair of updates after a new Inflate can
            // pair a new value with an old one.
            this.mapProvider = null;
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

        /// <summary>
        /// Left empty so a changed loggable item does not alter the map settings.
        /// </summary>
        public override void SetDefaultsFromLoggableItem()
        {
        }

        protected override void configureGaugeFromLoggableItem()
        {
        }

        /// <summary>
        /// Resets the current value of the gauges to its default value.
        /// </summary>
        public override void ResetCurrentValue()
        {
            base.ResetCurrentValue();

            // Removes the drawn markers; the stored coordinates are not cleared.
            this.mapProvider.RemoveAllMarkers();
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
            this.gaugeView.Configure(this.gaugeConfiguration);

            base.ChangesMade(saveToFile);
        }
    }
}
