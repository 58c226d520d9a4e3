namespace WelmeBex.OBD2
{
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

        public EcuId EcuId => ecuId;
        public OBDMID OBDMID => obdMid;

        /// <summary>Returns the limited value that matches the "active" measurment system</summary>
        internal LimitedValue ActiveValue => (UnitSystem == WelmeBex.OBD2.Units.UnitSystem.English) ? english : metric;

        public bool TestsComplete => testsComplete;
    }
}
