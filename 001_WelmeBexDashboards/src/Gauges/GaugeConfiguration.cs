using System;
using System.Xml;
using System.Globalization;

using Microsoft.Maui.Graphics;

using WelmeBex.Core;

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

        protected GaugeConfiguration()
        {
        }

        public abstract GaugeConfiguration Clone();

        public abstract void SetStyle(GaugeStyle style);

        public abstract GaugeStyle GetStyle();

        public string Title1
        {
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
