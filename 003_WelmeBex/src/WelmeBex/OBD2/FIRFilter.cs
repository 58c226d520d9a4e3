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
			this.numberOfTaps = numberOfTaps;
			history = new double[numberOfTaps];
		}

		#endregion

		private int count;

		/// <summary>
		/// Takes a sample and gives the mean of the last numberOfTaps samples (of all so far, while
		/// fewer have come).
		/// </summary>
		internal double Filter (double input)
		{
			sum -= history[historyPointer];
			history[historyPointer] = input;
			sum += input;
			historyPointer = (historyPointer + 1) % numberOfTaps;
			count = System.Math.Min(count + 1, numberOfTaps);
			return sum / count;
		}

		internal void Reset ()
		{
			System.Array.Clear(history);
			sum = 0;
			count = 0;
			historyPointer = 0;
		}
		
	}
}
