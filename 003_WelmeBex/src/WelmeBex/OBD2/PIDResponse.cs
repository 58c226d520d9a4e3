using System;
using System.Xml;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters.Responses {
    /// <summary>
    /// Keeps metric and English values side by side; Value and UnitName follow the display system
    /// that was last set.
    /// </summary>
    public partial class PIDResponse : GenericPIDResponse {
#if false // Another version's display values, on a unit system that is an enum and PID unit names and factors (UnitMetricName, GetInUnit) that this version has nowhere: Parameters/Responses/PIDResponse.cs holds the program's Value, UnitName, ValueMetric, ValueEnglish and UnitSystem.
        private UnitSystem displayUnitSystem;
        private string displayUnitName;
        public double Value { get; private set; }
        public string UnitName { get { return displayUnitName; }}
        /// <summary>
        /// Value of PID response in Metric unit.
        /// </summary>
        public double ValueMetric { get; private set; }
        /// <summary>
        /// Value of PID response in English unit.
        /// </summary>
        public double ValueEnglish { get; private set; }
        /// <summary>
        /// Sets the display unit system. This will impact the <see cref="PIDResponse.Value"/>,
        /// <see cref="PIDResponse.UnitName"/>
        /// </summary>
        public UnitSystem UnitSystem {
            // Value and UnitName start empty until the display system is first changed away from
            // its default.
            set {
                // Setting the current system again is a no-op. This means setting the default
                // system first never fills in Value.
                if (displayUnitSystem == value)
                    return;
                // Values not matched by a case still get stored below without updating Value or
                // UnitName.
                switch (value) {
                    case UnitSystem.Metric:
                        this.Value = ValueMetric;
                        this.displayUnitName = pid.UnitMetricName;
                        break;
                    case UnitSystem.English:
                        this.Value = ValueEnglish;
                        this.displayUnitName = pid.UnitEnglishName;
                        break;
                }
                displayUnitSystem = value;
            }
        }
#endif

        public override string ValueDescription { get; internal set; }
        public virtual bool HasValueDecsription { get { return false; } }

        /// <summary>
        /// The numeric value is the metric one; the English value follows from the PID's units.
        /// </summary>
        internal PIDResponse(PID pid, DateTime timeStamp, double numericValue)
            : base(pid, timeStamp, numericValue) {
            this.ValueMetric = numericValue;
        }

        internal PIDResponse(PID pid, DateTime timeStamp, double numericValue, double englishValue, double metricValue)
            : base(pid, timeStamp, numericValue) {
            this.valueEnglish = englishValue;
            this.ValueMetric = metricValue;
        }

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
    }

    /// <summary>
    /// All three value slots get the same raw value, so both unit systems show the same number.
    /// </summary>
    public class ExternalPIDResponse : PIDResponse {
        internal ExternalPIDResponse(PID parameter, DateTime timeStamp, double value)
            : base(parameter, timeStamp, value, value, value) {
            // Switching away from the default display system is what fills in Value and UnitName.
            this.UnitSystem = UnitSystem.English;
        }

        /// <summary>
        /// The value of a PID that the program works out from other PIDs' values, given in both
        /// unit systems with the names of its units.
        /// </summary>
        internal ExternalPIDResponse(PID pid, double value, double valueEnglish, Units.Units units)
            : base(pid, DateTime.Now, value, valueEnglish, value) {
            this.Units = units;
        }

        public Units.Units Units { get; }

        public void SetValueDescription(string description) {
            this.ValueDescription = description;
        }

        /// <summary>
        /// Writes ValueDescription rather than the numeric value, and that description may be null
        /// if it was never set.
        /// </summary>
        public override void ToXml(XmlWriter writer, System.Globalization.CultureInfo cultureInfo) {
            writer.WriteStartElement("CustomParameter");
            writer.WriteAttributeString("Name", pid.Name);
            writer.WriteAttributeString("Value", this.ValueDescription);
            writer.WriteEndElement();
        }
    }

#if false // A repeat of Parameters/Responses/TroubleCodePIDResponse.cs, which the program builds.
    public class TroubleCodePIDResponse : GenericPIDResponse {
        private TroubleCode troubleCode;
        /// <summary>
        /// The raw numeric value is always 0; the payload lives in TroubleCode.
        /// </summary>
        internal TroubleCodePIDResponse(PID pid, DateTime timeStamp, TroubleCode troubleCode)
            : base(pid, timeStamp, 0) {
                this.troubleCode = troubleCode;
        }
        public TroubleCode TroubleCode { get {return troubleCode;}}
    }
#endif
}
