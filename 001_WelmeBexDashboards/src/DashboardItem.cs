namespace WelmeBex.Dashboards
{
    using System.Globalization;
    using System.Xml;
    using WelmeBex.Core.Logging;
    using WelmeBex.Dashboards.Gauges;
    using WelmeBex.OBD2.Parameters;
    using WelmeBex.OBD2.Parameters.Responses;
    using WelmeBex.OBD2.Units;
    using WelmeBex.Resources;
    using AppResources = WelmeBex.Resources.AppResources;
    using WelmeBex.Resources.FileParsing.DOM;
    using WelmeBex.Utilities;
    using WelmeBex.Utilities.Settings.Dashboards;

    /// <summary>
    /// Defines an item displayed in a dashboard.
    /// </summary>
    public abstract class DashboardItem
    {
        /// <summary>
        /// Owning dashboard page; subclasses use it to save the layout and to hook its frame size
        /// event.
        /// </summary>
        protected readonly SingleDashboardPage parent;
        private readonly PanelLayoutLocation location;

        /// <summary>
        /// Replaced only through the LoggableItem setter, which ignores null, so it keeps the
        /// constructor's value until a non-null item is set.
        /// </summary>
        private LoggableItem loggableItem;

        /// <summary>
        /// These element names come from localized resources in the static constructor, so saved
        /// XML uses the names of the culture that was loaded at type initialization.
        /// </summary>
        private static readonly string LoggableItemName;
        private static readonly string LocationName;
        private static readonly string DashboardItemTypeName;
        private static readonly string ViewDataName;
        private static readonly string UnknownDashboardItemTypeError;

        /// <summary>
        /// Not used by ToXml, which writes the four named values only.
        /// </summary>
        private const string ShortenedXmlMainNodeName = "g";

        /// <summary>
        /// Initializes an instance of the DashboardItem class.
        /// </summary>
        internal DashboardItem(LoggableItem loggableItem, PanelLayoutLocation location, SingleDashboardPage parent)
        {
            this.loggableItem = loggableItem;
            this.location = location;
            this.parent = parent;
        }

        /// <summary>
        /// Write-only; a null value is ignored, so nothing is reset and nothing is saved.
        /// </summary>
        public LoggableItem LoggableItem
        {
            get => loggableItem;
            set
            {
                if (value != null)
                {
                    this.loggableItem = value;

                    // Defaults are applied before saving so the file holds the settings derived
                    // from the new item, not the old ones.
                    this.SetDefaultsFromLoggableItem();
                    this.parent.ReloadEnhancedAndPlaceholderPIDs();
                    this.parent.Save();
                }
            }
        }

        public abstract DashboardItemType DashboardItemType { get; }

        public abstract GaugeConfiguration ViewSettings { get; }

        public abstract IGaugeView View { get; }

        /// <summary>
        /// Gets the PIDs requested by this dashboard item.
        /// </summary>
        public virtual PID[] PIDs => [this.loggableItem.PID];

        /// <summary>
        /// Gets the location where the view is located.
        /// </summary>
        public PanelLayoutLocation Location => this.location;


        /// <summary>
        /// When true this dashboard item can be drawn in a way that doesn't keep its square shape.
        /// </summary>
        public virtual bool CanHaveNonSquareLayout => false;

        /// <summary>
        /// Sets the value of the view.
        /// </summary>
        /// <param name="value">New value to set in the view.</param>
        public abstract void SetValue(double value);

        /// <summary>
        /// The enhanced PIDs this item monitors beside its own; none unless an item has them.
        /// </summary>
        public virtual EnhancedPIDInformation EnhancedPIDMonitor => null;

        /// <summary>
        /// Sets the PID response to the dashboard item.
        /// </summary>
        /// <param name="pidResponse">PID response to the dashboard item.</param>
        public virtual void SetPIDResponse(PIDResponse pidResponse)
        {
        }

        /// <summary>
        /// A response to the item's PID, in the page's unit system, becomes the gauge's value.
        /// </summary>
        public void SetPIDResponse(PIDResponse pidResponse, UnitSystem unitSystem)
        {
            pidResponse.UnitSystem = unitSystem;
            if (this.loggableItem.SetPIDResponse(pidResponse) && this.View is not null)
            {
                this.SetValue(pidResponse.Value);
            }

            this.SetPIDResponse(pidResponse);
        }

        /// <summary>
        /// Set the view for this dashboard item to not active, so an error is displayed.
        /// </summary>
        public void SetNotActive()
        {
            // View is null before Inflate and after Deflate, so this throws outside that window.
            this.View.IsActive = false;
        }

        /// <summary>
        /// Draws the view of this dashboard item on a user surface.
        /// </summary>
        public virtual bool DoDrawingActivities() => this.View is GaugeView view && view.DoDrawingActivities();

        /// <summary>
        /// Creates a view and any dependent actions within the view to prepare it for
        /// displaying data.
        /// </summary>
        public abstract void Inflate(PlatformContext context, IDashboardPreferences dashboardPreferences, IMessageLogService messageLogService);

        /// <summary>
        /// Removes the view for this dashboard item.
        /// </summary>
        public abstract void Deflate();

        /// <summary>
        /// Empty by default; map and push-button items override it to stay empty, so a new loggable
        /// item leaves their settings unchanged.
        /// </summary>
        public virtual void SetDefaultsFromLoggableItem() { }

        /// <summary>
        /// Resets the current value of the gauges to its default value.
        /// </summary>
        public virtual void ResetCurrentValue()
        {
            // Needs an inflated view; subclasses call this first and then clear their own state.
            this.View.ResetCurrentValue();
        }

        /// <summary>
        /// Refreshes the gauge with any new settings from the vehicle.
        /// </summary>
        public abstract void Refresh();

        /// <summary>
        /// Saves the parameters of the view to an xml file.
        /// </summary>
        /// <param name="writer">Xml writer to store the settings in.</param>
        internal void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            // A map is written as a map item; every other item names its type.
            writer.WriteStartElement(this.DashboardItemType == DashboardItemType.MapGauge ? StringLiterals.DashboardMapItem : StringLiterals.DashboardItem);
            writer.WriteAttributeString(StringLiterals.TypeAttribute, this.DashboardItemType.ToString());

            // Order is loggable item, location, item type, then view data; a reader that reads
            // them in sequence depends on this order.
            GaugeController.SaveToXml(writer, DashboardItem.LoggableItemName, this.loggableItem, cultureInfo);
            GaugeController.SaveToXml(writer, DashboardItem.LocationName, this.location, cultureInfo);
            GaugeController.SaveToXml(writer, DashboardItem.DashboardItemTypeName, this.DashboardItemType, cultureInfo);
            GaugeController.SaveToXml(writer, DashboardItem.ViewDataName, this.ViewSettings, cultureInfo);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Builds an item of the given type from the subtree ToXml wrote; null for a type this
        /// version does not build, or an item whose PID is not known.
        /// </summary>
        internal static DashboardItem FromXml(XmlReader reader, DashboardItemType type, SingleDashboardPage parent, CultureInfo cultureInfo)
        {
            var document = new XmlDocument();
            document.Load(reader);
            XmlElement root = document.DocumentElement;
            LoggableItem loggableItem = LoggableItem.FromXml(root[DashboardItem.LoggableItemName]);
            PanelLayoutLocation location = PanelLayoutLocation.FromXml(root[DashboardItem.LocationName], cultureInfo);
            XmlNode viewData = root[DashboardItem.ViewDataName]?.FirstChild;

            T Read<T>(T configuration) where T : GaugeConfiguration
            {
                if (viewData is not null)
                {
                    configuration.FromXml(viewData, cultureInfo);
                }

                return configuration;
            }

            if (loggableItem is null)
            {
                return null;
            }

            return type switch
            {
                DashboardItemType.DigitalGauge => new DigitalGaugeDashboardItem(loggableItem, location, parent, Read(new DigitalGaugeConfiguration(new GaugeDigitalStyle()))),
                DashboardItemType.PushButton => new PushButtonDashboardItem(loggableItem, location, parent, Read(new PushButtonGaugeConfiguration(new GaugePushButtonStyle()))),
                DashboardItemType.GraphGauge => new GraphGaugeDashboardItem(loggableItem, location, parent, Read(new GraphGaugeConfiguration(new GaugeGraphStyle()))),
                DashboardItemType.RadialGauge => new RadialGaugeDashboardItem(loggableItem, location, parent, Read(new RadialGaugeConfiguration(new GaugeRadialStyle()))),
                DashboardItemType.ArcGauge => new ArcGaugeDashboardItem(loggableItem, location, parent, Read(new ArcGaugeConfiguration(new GaugeArcStyle()))),
                DashboardItemType.Clock => new ClockGaugeDashboardItem(loggableItem, location, parent, Read(new ClockGaugeConfiguration(new GaugeClockStyle()))),
                DashboardItemType.CompassGauge => new CompassGaugeDashboardItem(loggableItem, location, parent, Read(new CompassGaugeConfiguration(new GaugeCompassStyle()))),
                DashboardItemType.MapGauge => new MapGaugeDashboardItem(loggableItem, location, parent, Read(new MapGaugeConfiguration(new GaugeMapStyle()))),
                _ => null,
            };
        }

        /// <summary>
        /// Changes the dashboard in the gauges based on a user selection.
        /// </summary>
        public virtual void ChangesMade(bool saveToFile)
        {
            // Passing false lets callers apply several changes and save once; true always writes
            // through the parent page.
            if (saveToFile)
            {
                this.parent.Save();
            }
        }

        /// <summary>
        /// Reconfigures the unit system for the gauges based on the new user unit system preference.
        /// </summary>
        public void ReconfigureUnitSystem()
        {
            // Only the configuration is updated here; the view shows the new units once it is
            // configured again.
            this.ViewSettings.SettingsUnitsSystem = this.parent.UnitSystem;
        }

        /// <summary>
        /// Overridden to configure the view from the current loggable item settings.
        /// </summary>
        protected virtual void configureGaugeFromLoggableItem() { }

        /// <summary>
        /// Runs once per process, so a culture change afterwards does not rename the XML elements.
        /// </summary>
        static DashboardItem()
        {
            DashboardItem.LoggableItemName = AppResources.DashboardLoggableItem;
            DashboardItem.LocationName = AppResources.DashboardLocation;
            DashboardItem.DashboardItemTypeName = AppResources.DashboardItemType;
            DashboardItem.ViewDataName = AppResources.DashboardViewData;
            DashboardItem.UnknownDashboardItemTypeError = AppResources.UnknownDashboardItemTypeError;
        }
    }
}
