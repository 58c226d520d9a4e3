namespace WelmeBex.OBD2 {
	using System.Globalization;
	using System.Xml;
	using System.Xml.XPath;
	using WelmeBex.OBD2.Units;

	/// <summary>Provides information about the test to run, the units, and the results</summary>
	/// <seealso cref="TestResult"/>
	public partial class TIDResult : TestResult {

		/// <summary>
		/// The limit type decides how the value is compared with the single limit, since there is
		/// no separate minimum and maximum.
		/// </summary>
		private readonly bool passed;
		/// <summary>
		/// Component IDs can repeat, so do not use them as a unique key.
		/// </summary>
		private readonly int componentID;
		private readonly TestLimitType limitType;
		private readonly double limit;
		private readonly double numericValue;

		/// <summary>
		/// One test as SAE J1979 sends it on the older protocols: the test value and a single limit,
		/// which bit 7 of the component ID byte says is a minimum (set) or a maximum (clear).
		/// </summary>
		internal TIDResult(TID tid, byte componentByte, ushort value, ushort limit)
			: base(tid, tid.ToString(), (componentByte & 0x7F).ToString(CultureInfo.InvariantCulture))
		{
			componentID = componentByte & 0x7F;
			limitType = (componentByte & 0x80) != 0 ? TestLimitType.Minimum : TestLimitType.Maximum;
			numericValue = value;
			this.limit = limit;
			passed = limitType == TestLimitType.Minimum ? value >= limit : value <= limit;
		}

		protected override string GetValue() => numericValue.ToString(CultureInfo.CurrentCulture);

		protected override string GetMinValue() => limitType == TestLimitType.Minimum ? limit.ToString(CultureInfo.CurrentCulture) : string.Empty;

		protected override string GetMaxValue() => limitType == TestLimitType.Maximum ? limit.ToString(CultureInfo.CurrentCulture) : string.Empty;

		protected override string GetUnits() => string.Empty;

		protected override bool GetPassed() => passed;

		public override void ToXml(XmlWriter writer, CultureInfo culture)
		{
			writer.WriteStartElement("TIDResult");
			writer.WriteAttributeString("TID", ((int)tid).ToString(culture));
			writer.WriteAttributeString("ComponentID", componentID.ToString(culture));
			writer.WriteAttributeString("LimitType", limitType.ToString());
			writer.WriteAttributeString("Value", numericValue.ToString(culture));
			writer.WriteAttributeString("Limit", limit.ToString(culture));
			writer.WriteEndElement();
		}

		/// <summary>Gets the component ID </summary>
		/// <remarks>Component ID is supposed to be unique, but we haven't see this.</remarks>
		public int ComponentID => componentID;

		/// <summary>Gets the test limit type</summary>
		public TestLimitType TestLimitType => limitType;

		/// <summary>Gets the limit</summary>
		public double Limit => limit;

		/// <summary>Gets the numeric value</summary>
		public double NumericValue => numericValue;
	}
}
