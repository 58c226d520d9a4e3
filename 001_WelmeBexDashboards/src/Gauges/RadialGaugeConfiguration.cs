using System;
using System.Xml;
using System.Globalization;
using WelmeBex.Core.Constants;
using WelmeBex.Core.Graphics;

namespace WelmeBex.Dashboards.Gauges
{
    public partial class RadialGaugeConfiguration : GaugeConfiguration
    {
        /// <summary>
        /// Each multiplier by the text ToXml writes for it.
        /// </summary>
        private static readonly Dictionary<string, ValueMultiplier> VALUE_MULTIPLIER_MAP =
            Enum.GetValues<ValueMultiplier>().ToDictionary(multiplier => multiplier.GuiString);

        private ValueMultiplier valueMultiplier = ValueMultiplier.x1;

        private double minValue;

        private double maxValue;

        private GaugeRadialStyle style;

        public RadialGaugeConfiguration(GaugeRadialStyle style)
        {
            this.style = style;
        }

        public RadialGaugeConfiguration()
            : this(new GaugeRadialStyle())
        {
        }

        public RadialGaugeConfiguration(GaugeType gaugeType)
            : base(gaugeType, NumberFormat.Default)
        {
        }

        public GaugeRadialStyle GaugeStyle => style;

        public override GaugeStyle GetStyle() => style;

        public override IReadOnlyList<GaugeWarning> Warnings => style?.Warning?.Warnings ?? [];

        public string Title => Title1 ?? string.Empty;

        /// <summary>
        /// The ends of the scale.
        /// </summary>
        public double MinValueScale => minValue;

        public double MaxValueScale => maxValue;

        /// <summary>
        /// The value whose width the reading is padded to.
        /// </summary>
        public double MaxValueUsed => maxValue;

        /// <summary>
        /// The radius of the scale, as a part of the face's.
        /// </summary>
        public float MaxScale => 1.0F;

        /// <summary>
        /// The lowest and highest values given to the gauge since its markers were reset; the
        /// ends of the scale before any.
        /// </summary>
        public double DataMin => double.IsNaN(dataMin) ? minValue : dataMin;

        public double DataMax => double.IsNaN(dataMax) ? maxValue : dataMax;

        public double MinValueDisplayed => DataMin;

        public double MaxValueDisplayed => DataMax;

        private double dataMin = double.NaN;

        private double dataMax = double.NaN;

        internal void AddData(double value)
        {
            dataMin = double.IsNaN(dataMin) ? value : Math.Min(dataMin, value);
            dataMax = double.IsNaN(dataMax) ? value : Math.Max(dataMax, value);
        }

        internal void ClearData() => dataMin = dataMax = double.NaN;

        /// <summary>
        /// Set, the reading shows DecimalPlacesToUse decimals.
        /// </summary>
        public bool DecimalPlacesOverride { get; set; }

        public int DecimalPlacesToUse => NumDecimals.IntValue;

        /// <summary>
        /// Set, a reading of about zero puts the needle at zero.
        /// </summary>
        public bool StartAtZero { get; set; }

        /// <summary>
        /// The bands in which the needle takes the critical colour (the values of the style's
        /// first warning) and the warning colour (those of its second), from the top threshold
        /// up to the bottom one.
        /// </summary>
        public double CriticalTopThreshold => WarningBand(0).Top;

        public double CriticalBottomThreshold => WarningBand(0).Bottom;

        public double TolerableTopThreshold => WarningBand(1).Top;

        public double TolerableBottomThreshold => WarningBand(1).Bottom;

        /// <summary>
        /// Example: a warning above 6000 on a scale of 0 to 8000 covers 6000 to 8000.
        /// </summary>
        private (double Top, double Bottom) WarningBand(int index)
        {
            if (index >= Warnings.Count)
            {
                return (double.NaN, double.NaN);
            }

            GaugeWarning warning = Warnings[index];
            return warning.Comparison2 != ThresholdComparison.None ? (warning.LowerValue, warning.UpperValue)
                : warning.Comparison == ThresholdComparison.GreaterThan ? (warning.Value, maxValue)
                : warning.Comparison == ThresholdComparison.LessThan ? (minValue, warning.Value)
                : (warning.Value, warning.Value);
        }

        private GaugeMinorTickNumber minorTickMarksPerMajorTick = GaugeMinorTickNumber.Two;

        /// <summary>
        /// The steps the scale has been turned right by since its first tick.
        /// </summary>
        private int rotation;

        /// <summary>
        /// The number of steps of the scale; setting it turns the scale back to its first tick.
        /// </summary>
        public GaugeMinorTickNumber MinorTickMarksPerMajorTick
        {
            get => minorTickMarksPerMajorTick;
            set
            {
                minorTickMarksPerMajorTick = value;
                rotation = 0;
            }
        }

        /// <summary>
        /// The turn of the scale, clockwise, in degrees; a full circle when its angles are equal.
        /// </summary>
        private double SweepDegrees
        {
            get
            {
                double sweep = (((style.Frame.AngleEnd - style.Frame.AngleStart) % 360) + 360) % 360;
                return sweep == 0 ? 360 : sweep;
            }
        }

        /// <summary>
        /// The angles of the tick the scale is turned to and of the scale's end, as the views draw
        /// them: a point at angle a lies sin(a) right of and cos(a) below the centre, so a start
        /// of 225 degrees clockwise from the top is -45.
        /// </summary>
        public Angle MinimumAngle => Angle.FromDegrees(180 - style.Frame.AngleStart - (rotation * SweepDegrees / MinorTickMarksPerMajorTick.ToInt()));

        public Angle MaximumAngle => Angle.FromDegrees(180 - style.Frame.AngleStart - SweepDegrees);

        /// <summary>
        /// Turns the scale one step clockwise; past its last tick it comes back to the first.
        /// </summary>
        public void RotateRight() => rotation = (rotation + 1) % (MinorTickMarksPerMajorTick.ToInt() + 1);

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

            // The style finds its parts in this element: a radial style its GaugeRadialStyle
            // child, a compass style its Rose, Axis and Cursors. Loading bypasses the setters, so
            // no change events fire.
            style.FromXml(xmlNode, cultureInfo);

            base.FromXml(xmlNode, cultureInfo);
        }
    }
}
