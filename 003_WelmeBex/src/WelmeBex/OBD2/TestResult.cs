namespace WelmeBex.OBD2
{
	using System;
	using System.Xml;
	using System.Globalization;
	using System.Xml.XPath;
	using WelmeBex.OBD2.Units;

	/// <summary>Base class for Test Result types</summary>
	/// <seealso cref="XmlWriter"/>
	public abstract class TestResult
	{
		/// <summary>Number of Decimals to round to</summary>
		private static readonly int NumberOfDecimals;

		/// <summary>Name of the ID</summary>
		private readonly string tidDescription;

		/// <summary>Constant to use when doing comparisons. It takes into account that 
		/// we round each value to <see cref="NumberOfDecimals"/> decimal places when stored in the DB.</summary>
		internal static readonly double CompareFuzz = 1 / Math.Pow(10, NumberOfDecimals);

		/// <summary>Name of the Component</summary>
		private readonly string component;

		/// <summary>The test id</summary>
		protected TID tid;

		/// <summary>System of Units to use for interpreting results</summary>
		private UnitSystem unitSystem;

		protected TestResult(TID tid, string tidDescription, string component)
		{
			this.tid = tid;
			this.tidDescription = tidDescription;
			this.component = component;
		}

		/// <summary>Get's the test results value</summary>
		/// <returns>Value formatted as string</returns>
		protected abstract string GetValue();
		/// <summary>Get's the mini value</summary>
		/// <returns>Min valur formatted as string</returns>
		protected abstract string GetMinValue();
		/// <summary>Get's the max value</summary>
		/// <returns>Max value formatted as string</returns>
		protected abstract string GetMaxValue();
		/// <summary>Get's the Units</summary>
		/// <returns>Units of measure</returns>
		protected abstract string GetUnits();
		/// <summary>Get's if the value passed</summary>
		/// <returns>True is text passed limits. False otherwise</returns>
		protected abstract bool GetPassed();

		/// <summary>Gets the component</summary>
		public string Component => component;

		/// <summary>Gets the test id</summary>
		public string TestId => tid.ToString();

		/// <summary>Gets the test id</summary>
		public TID TID => tid;

		/// <summary>The value with its units and its limits, in metric or English units</summary>
		public string HelpText(bool isMetric)
		{
			UnitSystem = isMetric ? UnitSystem.Metric : UnitSystem.English;
			return $"{Value} {Units} ({Min} - {Max})";
		}

		/// <summary>Whether the value passed its limits</summary>
		public string StatusText() => Passed ? "Passed" : "Failed";

		/// <summary>Gets the value as string</summary>
		public string Value => GetValue();

		/// <summary>Gets the mini value as string</summary>
		public string Min => GetMinValue();

		/// <summary>Gets the max value as string</summary>
		public string Max => GetMaxValue();

		/// <summary>Gets the units as string</summary>
		public string Units => GetUnits();

		/// <summary>Gets if the test passed</summary>
		public bool Passed => GetPassed();

		/// <summary>Gets or sets the unit system</summary>
		/// <remarks>Conversions are done in the DB</remarks>
		public UnitSystem UnitSystem { get => unitSystem; set => unitSystem = value; }

		/// <summary>Write the content of this instance to XML</summary>
		/// <param name="writer">XML Stream</param>
		/// <param name="culture">Culture object used to get locale info</param>
		public abstract void ToXml(XmlWriter writer, CultureInfo culture);
	}
}
