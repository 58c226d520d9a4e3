using System;
using System.Xml;
using WelmeBex.OBD2.DataItems;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters.Responses {
    /// <summary>
    /// Keeps the metric value; Value and UnitName follow the display system that was last set.
    /// </summary>
    public partial class PIDResponse {

        /// <summary>
        /// The numeric value is the metric one; the English value follows from the PID's units.
        /// </summary>
        internal PIDResponse(PID pid, DateTime timeStamp, double numericValue)
            : base(pid, timeStamp, numericValue) {
            this.ValueMetric = numericValue;
        }

        internal PIDResponse(PID pid, DateTime timeStamp, double numericValue, double englishValue, double metricValue)
            : base(pid, timeStamp, numericValue) {
            this.ValueMetric = metricValue;
            this.valueEnglish = englishValue;
        }

        /// <summary>
        /// The English value when it was given with the metric one, not worked out from it.
        /// </summary>
        private readonly double? valueEnglish;

        /// <summary>
        /// Calibrates the value in the current display system, then derives the metric value back
        /// through the PID's English scale. For example, with scale 2, offset 1 and metric 10, the
        /// new metric value is 21.
        /// </summary>
        public void CalibrateValue(double scale, double offset) {
            if (this.UnitSystem != UnitSystem.English) {
                ValueMetric = scale * ValueMetric + offset;
            }
            else {
                double english = scale * ValueEnglish + offset;
                // Divides by the English scale factor, so a zero factor gives Infinity or NaN.
                ValueMetric = pid.Converter == null ? english : (english - pid.Converter.EnglishOffset) / pid.Converter.ToEnglishScaleFactor;
            }
        }

        /// <summary>
        /// The value with its text in the given number format; null when the format is not one.
        /// </summary>
        public PIDLoggableItem CreatePIDLoggableItem(string formatString) {
            try {
                return new PIDLoggableItem(PID, Value, Value.ToString(formatString, System.Globalization.CultureInfo.CurrentCulture));
            }
            catch (FormatException) {
                return null;
            }
        }
    }
}
