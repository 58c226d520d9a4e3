using WelmeBex.OBD2.DataItems;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters.Responses
{
    /// <summary>
    /// Represents the measured value of a PID.
    /// </summary>
    public partial class PIDResponse : GenericPIDResponse
    {
        #region Fields

        /// <summary>
        /// Decides whether Value returns the metric or the English figure.
        /// </summary>
        private UnitSystem unitSystem;

        #endregion

        #region Properties

        #region Public

        /// <summary>
        /// Obtains the presented in the preferred unit system
        /// </summary>
        public double Value => GetValue(this.unitSystem);

        /// <summary>
        /// Gets the unit name in the response's unit system
        /// </summary>
        public string UnitName { get => this.PID.Converter?.UnitNames(this.unitSystem)[0] ?? string.Empty; }

        /// <summary>
        /// Obtains the value presented in metric units
        /// </summary>
        public double ValueMetric { get; private set; }

        /// <summary>
        /// Obtains the value presented in English units
        /// </summary>
        public double ValueEnglish => this.valueEnglish ?? (this.PID.Converter == null ? this.ValueMetric : this.ValueMetric * this.PID.Converter.ToEnglishScaleFactor + this.PID.Converter.EnglishOffset);

        /// <summary>
        /// The value in the unit system given.
        /// </summary>
        public double GetValue(UnitSystem unitSystem) => unitSystem != null && unitSystem.IsEnglish(this.PID?.UnitGroup) ? this.ValueEnglish : this.ValueMetric;

        /// <summary>
        /// The kind of parameter answered: a PID.
        /// </summary>
        public ParameterType ParameterType => ParameterType.PID;

        /// <summary>
        /// The formula that gives the response's value; solved, the metric value.
        /// </summary>
        public OBDFormula ConvertFormula => OBDFormula.FromValue(this.ValueMetric);

        /// <summary>
        /// Takes the time of another response, as a value worked out from it does.
        /// </summary>
        internal void SetTimeFrom(GenericPIDResponse response) => this.Time = response.Time;

        #endregion

        #region Internal

        /// <summary>
        /// Sets/gets the response's unit system
        /// </summary>
        public UnitSystem UnitSystem { get => this.unitSystem; set => this.unitSystem = value; }

        /// <summary>
        /// The English value when it was given with the metric one, not worked out from it.
        /// </summary>
        private readonly double? valueEnglish;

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

        #endregion
        #endregion
    }
}
