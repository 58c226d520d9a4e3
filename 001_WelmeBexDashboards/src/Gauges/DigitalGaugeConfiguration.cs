/*
 * Holds the settings of a digital gauge: its GaugeDigitalStyle, which gives the warnings and the
 * colour behind the value, plus the base class's titles, decimals and fonts. ToXml writes a
 * Digital element holding the style and fonts, and the base writes its Config element beside it;
 * FromXml reads the style from a DigitalStyle child and leaves finding Config to the base.
 */
using System;
using System.Xml;
using System.Globalization;

using Microsoft.Maui.Graphics;

using WelmeBex.Core;

namespace WelmeBex.Dashboards.Gauges
{
    public partial class DigitalGaugeConfiguration : GaugeConfiguration
    {
        private GaugeDigitalStyle style;

        public DigitalGaugeConfiguration(GaugeDigitalStyle style)
        {
            this.style = style;
        }

        /// <summary>
        /// Leaves the style null; Warnings copes and gives an empty list, but ForegroundColor,
        /// ToXml and FromXml read the style, so one must be set before they run.
        /// </summary>
        public DigitalGaugeConfiguration()
        {
        }

        /// <summary>
        /// The warnings of the style, first match first.
        /// </summary>
        public override IReadOnlyList<GaugeWarning> Warnings => style?.Warning?.Warnings ?? [];

        /// <summary>
        /// The colour the value is drawn on.
        /// </summary>
        public WelmeBex.Core.Graphics.Color ForegroundColor => style.Frame.InnerBackgroundColor;

        /// <summary>
        /// The lowest value expected; NaN when not known.
        /// </summary>
        public double MinValue { get; set; } = double.NaN;

        public override GaugeStyle GetStyle() => style;

        public GaugeDigitalStyle Style
        {
            get => style;
            // Unlike SetStyle, assigning here raises no ConfigurationChanged.
            set => style = value;
        }

        public override void SetStyle(GaugeStyle style)
        {
            // The cast throws InvalidCastException for any style that is not a GaugeDigitalStyle.
            this.style = (GaugeDigitalStyle)style;
            ChangesMade();
        }

        public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            writer.WriteStartElement("Digital");
            writer.WriteStartElement("DigitalStyle");
            style.ToXml(writer, cultureInfo);
            writer.WriteEndElement();
            FontConfiguration.ToXml(writer, cultureInfo);
            writer.WriteEndElement();

            base.ToXml(writer, cultureInfo);
        }

        public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
        {
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                if (node is XmlElement xmlElement && xmlElement.Name.Equals("DigitalStyle", StringComparison.Ordinal))
                {
                    style.FromXml(xmlElement, cultureInfo);
                    // Only the first DigitalStyle child is read.
                    break;
                }
            }

            base.FromXml(xmlNode, cultureInfo);
        }
    }
}
