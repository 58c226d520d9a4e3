namespace WelmeBex.OBD2
{
	/// <summary>
	/// An FIR filter.
	/// </summary>
	internal class FIRFilter
	{
		private int numberOfTaps;
		private double sum;
		private double[] history;
		/// <summary>
		/// Points to the oldest entry, which is taken off the sum before the new sample overwrites
		/// it.
		/// </summary>
		private int historyPointer;

		#region Constructor

		public FIRFilter (int numberOfTaps)
		{
		}

		#endregion
		
	}
}
