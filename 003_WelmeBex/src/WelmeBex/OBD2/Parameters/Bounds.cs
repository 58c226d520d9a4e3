namespace WelmeBex.OBD2.Parameters
{
	/// <summary>
	/// A numeric range that a value is checked against, holding both ends.
	/// </summary>
	public partial class Bounds
	{
		private readonly double min;
		private readonly double max;

		/// <summary>
		/// the lower limit of the valid range
		/// </summary>
		public Bounds(double min, double max)
		{
			this.min = min;
			this.max = max;
		}

		public double Min => this.min;

		/// <summary>
		/// the upper limit of the valid range
		/// </summary>
		public double Max => this.max;
	}
}
