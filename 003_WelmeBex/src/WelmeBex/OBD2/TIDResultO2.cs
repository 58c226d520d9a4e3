namespace WelmeBex.OBD2
{
	/// <summary>Provides information about the Oxygen Sensor test results</summary>
	/// <remarks>See SAE J1979</remarks>
	public class TIDResultO2 {

		/// <summary>
		/// Value, Minimum and Maximum share the units given by the units field.
		/// </summary>
		private readonly TID tid;
		private readonly string description;
		private readonly string units;
		private readonly double value;
		private readonly double minimum;
		private readonly double maximum;
		/// <summary>
		/// Pass or fail is stored as reported, not worked out from Value against Minimum and
		/// Maximum.
		/// </summary>
		private readonly bool passedValue;

		internal TIDResultO2(TID tid, string description, string units, double value, double minimum, double maximum)
		{
			this.tid = tid;
			this.description = description;
			this.units = units;
			this.value = value;
			this.minimum = minimum;
			this.maximum = maximum;
			passedValue = minimum <= value && value <= maximum;
		}

		/// <summary>Gets the TID</summary>
		public string TID { get => tid.ToString(); }

		/// <summary>Gets the units</summary>
		public string Units => units;

		/// <summary>Gets the value</summary>
		public double Value => value;

		/// <summary>Gets the minimum allowed</summary>
		public double Minimum => minimum;

		/// <summary>Gets the maximum allowed</summary>
		public double Maximum => maximum;

		/// <summary>Gets is the value results passed</summary>
		public bool PassedValue => passedValue;
	}
}
