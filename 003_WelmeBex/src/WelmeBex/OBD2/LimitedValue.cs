namespace WelmeBex.OBD2
{

	/// <summary>Represents a value with min and max limits</summary>
	public class LimitedValue
	{

		/// <summary>
		/// Value, Min and Max are all in the one unit named by the units field.
		/// </summary>
		private readonly double value;
		private readonly double min;
		private readonly double max;
		private readonly string units;

		/// <summary>Gets the value</summary>
		internal LimitedValue(double value, double min, double max, string units)
		{
			this.value = value;
			this.min = min;
			this.max = max;
			this.units = units;
		}

		public double Value => value;
		/// <summary>Gets the minimum</summary>
		public double Min => min;
		/// <summary>Gets the maximum</summary>
		public double Max => max;
		/// <summary>Gets the units</summary>
		public string Units => units;
	}
}
