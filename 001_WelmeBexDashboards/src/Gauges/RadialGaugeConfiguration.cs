using System;
using System.Xml;
using System.Globalization;

namespace WelmeBex.Dashboards.Gauges
{
    public partial class RadialGaugeConfiguration : GaugeConfiguration
    {
        /// <summary>
        /// Each multiplier by the text ToXml writes for it.
        /// </summary>
        private static readonly Dictionary<string, ValueMultiplier> VALUE_MULTIPLIER_MAP =
            Enum.GetValues<ValueMultiplier>().ToDictionary(multiplier => multiplier.GuiString);

        private ValueMultiplier valueMultiplier;

        private double minValue;

        private double maxValue;

        private GaugeRadialStyle style;

        public RadialGaugeConfiguration(GaugeRadialStyle style)
        {
            this.style = style;
        }

        public RadialGaugeConfiguration()
        {
        }

        public ValueMultiplier ValueMultiplier
        {
            get => valueMultiplier;
            set
            {
                if (value != valueMultiplier)
                {
                    valueMultiplier = value;
                    ChangesMade();
                }
            }
        }

        public double MinValue
        {
            get => minValue;
            set
            {
                if (minValue != value)
                {
                    minValue = value;
                    ChangesMade();
                }
            }
        }

        public double MaxValue
        {
            get => maxValue;
            set
            {
                if (maxValue != value)
                {
                    maxValue = value;
                    ChangesMade();
                }
            }
        }

        public GaugeRadialStyle Style
        {
            get => style;
            set => style = value;
        }

        public override void SetStyle(GaugeStyle style)
        {
            this.style = (GaugeRadialStyle)style;
            ChangesMade();
        }

        public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            writer.WriteStartElement("Radial");
            writer.WriteAttributeString("ValueMultiplier", valueMultiplier.GuiString);
            writer.WriteAttributeString("MinValue", minValue.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("MaxValue", maxValue.ToString(CultureInfo.InvariantCulture));
            style.ToXml(writer, cultureInfo);
            FontConfiguration.ToXml(writer, cultureInfo);
            writer.WriteEndElement();

            base.ToXml(writer, cultureInfo);
        }

        public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
        {
            if (xmlNode.Attributes != null)
            {
                double value;

                // Min and max keep their current values when the attribute is missing or not an
                // invariant-culture number.
                if (double.TryParse(xmlNode.Attributes["MinValue"]?.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    minValue = value;
                }
                if (double.TryParse(xmlNode.Attributes["MaxValue"]?.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    maxValue = value;
                }

                // Missing or unknown multiplier names fall back to a multiplier of one.
                string multiplier = xmlNode.Attributes["ValueMultiplier"]?.Value;

                // The map is keyed by the same GuiString text that ToXml writes, so a saved value
                // reads back as the same multiplier.
                if (multiplier is null || !VALUE_MULTIPLIER_MAP.TryGetValue(multiplier, out valueMultiplier))
                {
                    valueMultiplier = ValueMultiplier.VALUE_MULTIPLIER_ONE;
                }
            }

            // Only the first RadialStyle child is applied; loading bypasses the setters, so no
            // change events fire.
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                if (node is XmlElement xmlElement && xmlElement.Name.Equals("RadialStyle", StringComparison.Ordinal))
                {
                    style.FromXml(xmlElement, cultureInfo);
                    break;
                }
            }

            base.FromXml(xmlNode, cultureInfo);
        }
    }
}
