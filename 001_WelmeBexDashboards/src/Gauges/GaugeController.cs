using WelmeBex.Utilities;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// The configuration a gauge view draws from, and the writing and reading of the parts of a
    /// dashboard item.
    /// </summary>
    public class GaugeController
    {
        public GaugeController(GaugeConfiguration configuration)
        {
            Configuration = configuration;
        }

        public GaugeConfiguration Configuration { get; }

        /// <summary>
        /// Closes the app's menu (the flyout of the window's page) if it is open.
        /// </summary>
        public void CancelDropDownMenu()
        {
            if (Microsoft.Maui.Controls.Application.Current?.Windows.FirstOrDefault()?.Page is Microsoft.Maui.Controls.FlyoutPage flyoutPage)
            {
                flyoutPage.IsPresented = false;
            }
        }

        /// <summary>
        /// Writes the value as an element of the given name.
        /// </summary>
        internal static void SaveToXml(XmlWriter writer, string name, object value, CultureInfo cultureInfo)
        {
            writer.WriteStartElement(name);
            switch (value)
            {
                case LoggableItem loggableItem:
                    loggableItem.ToXml(writer, cultureInfo);
                    break;

                case PanelLayoutLocation location:
                    location.ToXml(writer, cultureInfo);
                    break;

                case GaugeConfiguration configuration:
                    configuration.ToXml(writer, cultureInfo);
                    break;

                default:
                    writer.WriteString(System.Convert.ToString(value, cultureInfo));
                    break;
            }

            writer.WriteEndElement();
        }
    }
}
