namespace WelmeBex.OBD2.Parameters
{
	/// <summary>
	/// A numeric range that a value is checked against, holding both ends.
	/// </summary>
	public class Bounds
	{
		private readonly double min;
		private readonly double max;

		/// <summary>
		/// the lower limit of the valid range
		/// </summary>
		public double Min
		{
			get;
		}

		/// <summary>
		/// the upper limit of the valid range
		/// </summary>
		public double Max
		{
			get;
		}
	}
}
