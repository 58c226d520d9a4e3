namespace WelmeBex.OBD2 {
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
