namespace WelmeBex.OBD2
{
	using System.Collections.Generic;
	using System.Globalization;
	using System.Xml;
	using System.Xml.XPath;
	using WelmeBex.OBD2.Units;

	/// <summary>Represents the results of a Service 06 related MID</summary>
	public partial class OBDMIDResult : TestResult {
        /// <summary>
        /// The pass flag is kept apart from the limit values, so it does not change when UnitSystem
        /// switches between metric and English.
        /// </summary>
        private readonly bool passed;
        private readonly int unitScalingId;
        /// <summary>
        /// The metric and English fields hold the same readings in both unit systems, and
        /// ActiveValue picks one by UnitSystem.
        /// </summary>
        private readonly LimitedValue metric;
        private readonly LimitedValue english;
        /// <summary>
        /// The raw fields keep the values from before unit scaling, tied to unitScalingId.
        /// </summary>
        private readonly double rawValue;
        private readonly double rawMin;
        private readonly double rawMax;
        private readonly EcuId ecuId;
        private readonly OBDMID obdMid;
        private readonly bool testsComplete;

        /// <summary>
        /// Unit and scaling IDs of SAE J1979 (appendix E): the metric scale, offset and unit, and the
        /// English ones; an ID from 0x80 up reads the value as signed. An ID not listed gives the raw
        /// value.
        /// </summary>
        private static readonly Dictionary<int, (double Scale, double Offset, string Units, double EnglishScale, double EnglishOffset, string EnglishUnits)> UnitsAndScaling = new()
        {
            { 0x01, (1, 0, "", 1, 0, "") },
            { 0x02, (0.1, 0, "", 0.1, 0, "") },
            { 0x03, (0.01, 0, "", 0.01, 0, "") },
            { 0x04, (0.001, 0, "", 0.001, 0, "") },
            { 0x07, (0.25, 0, "rpm", 0.25, 0, "rpm") },
            { 0x09, (1, 0, "km/h", 0.621371, 0, "mph") },
            { 0x0A, (0.122, 0, "mV", 0.122, 0, "mV") },
            { 0x0B, (0.001, 0, "V", 0.001, 0, "V") },
            { 0x0C, (0.01, 0, "V", 0.01, 0, "V") },
            { 0x0E, (0.001, 0, "A", 0.001, 0, "A") },
            { 0x10, (1, 0, "ms", 1, 0, "ms") },
            { 0x11, (100, 0, "ms", 100, 0, "ms") },
            { 0x12, (1, 0, "s", 1, 0, "s") },
            { 0x14, (1, 0, "Ohm", 1, 0, "Ohm") },
            { 0x16, (0.1, -40, "°C", 0.18, -40, "°F") },
            { 0x1A, (1, 0, "kPa", 0.145038, 0, "psi") },
            { 0x24, (1, 0, "counts", 1, 0, "counts") },
            { 0x25, (1, 0, "km", 0.621371, 0, "mi") },
            { 0x2F, (0.01, 0, "%", 0.01, 0, "%") },
            { 0x81, (1, 0, "", 1, 0, "") },
            { 0x8A, (0.122, 0, "mV", 0.122, 0, "mV") },
            { 0x96, (0.1, 0, "°C", 0.18, 32, "°F") },
        };

        /// <summary>
        /// One test of a monitor as SAE J1979 sends it on CAN: the unit and scaling ID and the test
        /// value with its minimum and maximum limits, two bytes each. A test that has not completed
        /// reports zeros throughout.
        /// </summary>
        internal OBDMIDResult(EcuId ecuId, OBDMID obdMid, TID tid, int unitScalingId, ushort value, ushort min, ushort max)
            : base(tid, tid.ToString(), obdMid.ToString())
        {
            this.ecuId = ecuId;
            this.obdMid = obdMid;
            this.unitScalingId = unitScalingId;
            bool isSigned = unitScalingId >= 0x80;
            rawValue = isSigned ? (short)value : value;
            rawMin = isSigned ? (short)min : min;
            rawMax = isSigned ? (short)max : max;
            passed = rawMin <= rawValue && rawValue <= rawMax;
            testsComplete = value != 0 || min != 0 || max != 0;
            var scaling = UnitsAndScaling.TryGetValue(unitScalingId, out var known) ? known : (1, 0, "", 1, 0, "");
            metric = new LimitedValue(rawValue * scaling.Scale + scaling.Offset, rawMin * scaling.Scale + scaling.Offset, rawMax * scaling.Scale + scaling.Offset, scaling.Units);
            english = new LimitedValue(rawValue * scaling.EnglishScale + scaling.EnglishOffset, rawMin * scaling.EnglishScale + scaling.EnglishOffset,
                rawMax * scaling.EnglishScale + scaling.EnglishOffset, scaling.EnglishUnits);
        }

        protected override string GetValue() => ActiveValue.Value.ToString(CultureInfo.CurrentCulture);

        protected override string GetMinValue() => ActiveValue.Min.ToString(CultureInfo.CurrentCulture);

        protected override string GetMaxValue() => ActiveValue.Max.ToString(CultureInfo.CurrentCulture);

        protected override string GetUnits() => ActiveValue.Units;

        protected override bool GetPassed() => passed;

        public override void ToXml(XmlWriter writer, CultureInfo culture)
        {
            writer.WriteStartElement("OBDMIDResult");
            writer.WriteAttributeString("Ecu", ecuId?.ToString());
            writer.WriteAttributeString("OBDMID", ((int)obdMid).ToString(culture));
            writer.WriteAttributeString("TID", ((int)tid).ToString(culture));
            writer.WriteAttributeString("UnitScalingId", unitScalingId.ToString(culture));
            writer.WriteAttributeString("Value", rawValue.ToString(culture));
            writer.WriteAttributeString("Min", rawMin.ToString(culture));
            writer.WriteAttributeString("Max", rawMax.ToString(culture));
            writer.WriteEndElement();
        }

        public EcuId EcuId => ecuId;
        public OBDMID OBDMID => obdMid;

        /// <summary>Returns the limited value that matches the "active" measurment system</summary>
        internal LimitedValue ActiveValue => (UnitSystem == WelmeBex.OBD2.Units.UnitSystem.English) ? english : metric;

        public bool TestsComplete => testsComplete;
    }
}
