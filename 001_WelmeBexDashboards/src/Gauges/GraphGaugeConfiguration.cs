/*
 * Adds a graph's settings to a digital gauge configuration: fixed or automatic scale limits, the
 * number of points, whether values show as a filled chart, dots or a line, and a GaugeGraphStyle
 * kept as the inherited digital style. ToXml writes a Graph element with these attributes and a
 * GraphStyle child ahead of the digital and base elements; FromXml reads them back from the given
 * node and then hands that node to the base.
 */
using System;
using System.Xml;
using System.Globalization;

namespace WelmeBex.Dashboards.Gauges
{
    public class GraphGaugeConfiguration : DigitalGaugeConfiguration
    {
        /// <summary>
        /// Changing the number of points or the graph type raises no ConfigurationChanged, unlike
        /// the limits and AutoMinMax.
        /// </summary>
        private int numberOfPoints;

        private bool autoMinMax;

        private double minValue;

        private double maxValue;

        private GraphGaugeType graphType;

        /// <summary>
        /// The style is kept by DigitalGaugeConfiguration; GraphStyle casts it back.
        /// </summary>
        public GraphGaugeConfiguration(GaugeGraphStyle style) : base(style)
        {
        }

        public GraphGaugeConfiguration()
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException if the stored style is not a GaugeGraphStyle; a
        /// null style gives null.
        /// </summary>
        public GaugeGraphStyle GraphStyle => (GaugeGraphStyle)Style;

        public int NumberOfPoints
        {
            get => numberOfPoints;
            set => numberOfPoints = value;
        }

        public bool AutoMinMax
        {
            get => autoMinMax;
            set
            {
                if (autoMinMax != value)
                {
                    autoMinMax = value;
                    ChangesMade();
                }
            }
        }

        /// <summary>
        /// These hide the inherited MinValue, which starts at NaN, so code holding the object as a
        /// DigitalGaugeConfiguration reads that one instead; with NaN, != is always true, so
        /// assigning NaN raises the event every time.
        /// </summary>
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

        public GraphGaugeType GraphType
        {
            get => graphType;
            set => graphType = value;
        }

        public override void SetStyle(GaugeStyle style)
        {
            base.SetStyle(style);
            // base.SetStyle already raises ConfigurationChanged, so subscribers get it twice per
            // call.
            ChangesMade();
        }

        public override void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            writer.WriteStartElement("Graph");
            writer.WriteAttributeString("AutoMinMax", autoMinMax ? "1" : "0");
            writer.WriteAttributeString("MinValue", minValue.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("MaxValue", maxValue.ToString(CultureInfo.InvariantCulture));
            writer.WriteAttributeString("NumberOfPoints", numberOfPoints.ToString(CultureInfo.InvariantCulture));

            // An unknown type throws after the Graph element has been opened, leaving the writer
            // inside it.
            writer.WriteAttributeString("GraphType", graphType switch
            {
                GraphGaugeType.CHART => "Chart",
                GraphGaugeType.DOT => "Dot",
                GraphGaugeType.LINE => "Line",
                _ => throw new ApplicationException($"Unknown type {graphType}")
            });

            writer.WriteStartElement("GraphStyle");
            GraphStyle.ToXml(writer, cultureInfo);
            writer.WriteEndElement();
            writer.WriteEndElement();

            // The digital element and the base Config element follow the Graph element as its
            // siblings.
            base.ToXml(writer, cultureInfo);
        }

        public override void FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
        {
            if (xmlNode.Attributes != null)
            {
                double value;

                // Any value but "1", or none at all, turns automatic limits off.
                autoMinMax = xmlNode.Attributes["AutoMinMax"]?.Value == "1";

                // Min, max and the number of points are kept unchanged when their attributes are
                // missing or cannot be parsed.
                if (double.TryParse(xmlNode.Attributes["MinValue"]?.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    minValue = value;
                }

                if (double.TryParse(xmlNode.Attributes["MaxValue"]?.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    maxValue = value;
                }

                if (int.TryParse(xmlNode.Attributes["NumberOfPoints"]?.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int points))
                {
                    numberOfPoints = points;
                }

                var gt = xmlNode.Attributes["GraphType"]?.Value;

                // Matching is case-sensitive; "Chart", a missing attribute and anything unknown
                // all give a chart.
                graphType = gt switch
                {
                    "Dot" => GraphGaugeType.DOT,
                    "Line" => GraphGaugeType.LINE,
                    _ => GraphGaugeType.CHART
                };
            }

            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                if (node is XmlElement xmlElement && xmlElement.Name.Equals("GraphStyle", StringComparison.Ordinal))
                {
                    GraphStyle.FromXml(xmlElement, cultureInfo);
                    break;
                }
            }

            // The base looks for its digital style among this same node's children and finds
            // Config in the node or beside it.
            base.FromXml(xmlNode, cultureInfo);
        }
    }
}
