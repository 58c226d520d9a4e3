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
