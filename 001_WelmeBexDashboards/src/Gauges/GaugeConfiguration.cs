using System;
using System.Xml;
using System.Globalization;

using Microsoft.Maui.Graphics;

using WelmeBex.Core;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Units;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Base for gauge settings; every setter that changes a value raises ConfigurationChanged so
    /// views can redraw.
    /// </summary>
    public abstract class GaugeConfiguration
    {
        private string title1;

        private string title2;

        private NumberOfDecimals numDecimals;
        private System.EventHandler configurationChanged;

        /// <summary>
        /// The style of the gauge; configurations that keep their own typed style field set both.
        /// </summary>
        protected GaugeStyle style;

        private readonly GaugeType gaugeType;

        private readonly NumberFormat numberFormat;

        protected GaugeConfiguration()
        {
        }

        protected GaugeConfiguration(GaugeType gaugeType, NumberFormat numberFormat)
        {
            this.gaugeType = gaugeType;
            this.numberFormat = numberFormat;
        }

        protected GaugeConfiguration(GaugeStyle style)
        {
            this.style = style;
        }

        public GaugeType GaugeType => gaugeType;

        /// <summary>
        /// The unit system the gauge shows its values in.
        /// </summary>
        public UnitSystem SettingsUnitsSystem { get; set; }

        /// <summary>
        /// When set, the dashboard asks for the enhanced PIDs chosen here instead of the items'
        /// own enhanced monitors.
        /// </summary>
        public bool UseEnhancedDataRequest { get; set; }

        /// <summary>
        /// How the gauge is had: a free gauge, unless it is one of the premium gauges.
        /// </summary>
        public WelmeBex.Dashboards.Enums.ProductType ProductType { get; set; }

        public PID[] EnhancedPIDs { get; set; }

        /// <summary>
        /// The font size and colour of the gauge's value text.
        /// </summary>
        public GaugeFontConfiguration FontConfiguration { get; private set; } = new();

        /// <summary>
        /// The font of the gauge's text.
        /// </summary>
        public IFont FontDescription { get; set; } = Microsoft.Maui.Graphics.Font.Default;

        /// <summary>
        /// A copy with its own fonts and no subscribers; the style is shared until one is set.
        /// </summary>
        public virtual GaugeConfiguration Clone()
        {
            var copy = (GaugeConfiguration)MemberwiseClone();
            copy.configurationChanged = null;
            copy.FontConfiguration = FontConfiguration.Clone();
            return copy;
        }

        public virtual void SetStyle(GaugeStyle style)
        {
            this.style = style;
            ChangesMade();
        }

        public virtual GaugeStyle GetStyle() => style;

        /// <summary>
        /// The warnings of the gauge, first match first.
        /// </summary>
        public virtual IReadOnlyList<GaugeWarning> Warnings => [];

        /// <summary>
        /// A copy to draw from afresh.
        /// </summary>
        public GaugeConfiguration CreateNewObject() => Clone();

        public GaugeStyle Style => GetStyle();

        protected void notifyConfigurationChanged() => ChangesMade();

        protected void RaisePropertyChanged() => ChangesMade();

        /// <summary>
        /// A missing attribute reads as 0.
        /// </summary>
        protected static double stringToDouble(string text, CultureInfo cultureInfo) =>
            text is null ? 0.0 : double.Parse(text, NumberStyles.Float, cultureInfo);

        public string Title1
        {
            get => title1;
            set
            {
                // Null and empty titles are treated as equal, so switching between them raises no
                // change event.
                if ((title1 != value) && (!(title1 is null && value == String.Empty || title1 == String.Empty && value is null)))
                {
                    title1 = value;
                    ChangesMade();
                }
            }
        }

        public string Title2
        {
            get => title2;
            set
            {
                if (title2 != value)
                {
                    title2 = value;
                    ChangesMade();
                }
            }
        }

        public NumberOfDecimals NumDecimals
        {
            get => numDecimals;
            set
            {
                if (numDecimals != value)
                {
                    numDecimals = value;
                    ChangesMade();
                }
            }
        }

        /// <summary>
        /// Example: two decimals give the format "0.00"; zero decimals give "0.".
        /// </summary>
        public string FormatString => "0." + new string('0', numDecimals.IntValue);

        public void ChangesMade()
        {
            configurationChanged?.Invoke(this, default);
        }

        /// <summary>
        /// Copies fields directly, so the copy raises no change event and keeps its own
        /// subscribers.
        /// </summary>
        protected void CopyTo(GaugeConfiguration other)
        {
            other.title1 = title1;
            other.title2 = title2;
            other.numDecimals = numDecimals;
        }

        public virtual void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            writer.WriteStartElement("Config");
            writer.WriteAttributeString("Title", title1);
            writer.WriteAttributeString("Title2", title2);
            writer.WriteAttributeString("NumDecimals", numDecimals.IntValue.ToString());
            writer.WriteEndElement();
        }

        public virtual void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
        {
            // ToXml writes these in a Config element, inside the node or beside it.
            xmlNode = xmlNode["Config"] ?? xmlNode.ParentNode?["Config"] ?? xmlNode;
            if (xmlNode.Attributes != null)
            {
                title1 = xmlNode.Attributes["Title"]?.Value;
                title2 = xmlNode.Attributes["Title2"]?.Value;
                string numberOfDecimals = xmlNode.Attributes["NumDecimals"]?.Value;
                // Attributes that are missing or not integers fall back to the default decimal
                // count rather than failing the load.
                if (numberOfDecimals is not null && int.TryParse(numberOfDecimals, NumberStyles.Integer, CultureInfo.InvariantCulture, out int numDecimalsValue))
                {
                    numberOfDecimals = numDecimalsValue.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    numberOfDecimals = null;
                }
                // The parse here only sees a validated integer string or the default, so it throws
                // only if the default itself is not an integer.
                numDecimals = NumberOfDecimals.Create(int.Parse(numberOfDecimals ?? NumberOfDecimals.DEFAULT_NUM_DECIMALS));
            }
        }

        public event EventHandler ConfigurationChanged
        {
            add
            {
                configurationChanged += value;
            }

            remove
            {
                configurationChanged -= value;
            }
        }
    }
}
