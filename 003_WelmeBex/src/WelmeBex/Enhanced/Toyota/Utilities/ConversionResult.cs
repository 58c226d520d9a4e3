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
			get => _value;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_value = value;
			}
		}

		public string StateDisplay
		{
			get => _stateDisplay;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_stateDisplay = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConversionResult()
		{
		}
	}
}
