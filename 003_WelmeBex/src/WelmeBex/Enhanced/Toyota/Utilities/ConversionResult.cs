using System.Runtime.CompilerServices;
namespace WelmeBex.Enhanced.Toyota.Utilities
{
	/// <summary>
	/// Toyota variant holds only a numeric value and a state display string, with no unit type.
	/// </summary>
	internal class ConversionResult
	{
		private double _value;

		private string _stateDisplay;

		public double Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public string StateDisplay
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConversionResult()
		{
		}
	}
}
