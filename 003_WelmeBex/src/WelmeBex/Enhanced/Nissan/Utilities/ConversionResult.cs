using System.Runtime.CompilerServices;
namespace WelmeBex.Enhanced.Nissan.Utilities
{
	/// <summary>
	/// Nissan variant matches the Toyota shape: a numeric value plus a state display string.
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
