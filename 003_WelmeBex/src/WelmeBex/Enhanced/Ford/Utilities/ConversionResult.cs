using WelmeBex.Enhanced.Ford.Tables;
using System.Runtime.CompilerServices;
namespace WelmeBex.Enhanced.Ford.Utilities
{
	/// <summary>
	/// Ford variant of the conversion result; unlike the Toyota and Nissan versions it also carries
	/// a FordUnitType.
	/// </summary>
	internal class ConversionResult
	{
		private double _value;

		private string _stateDisplay;

		private FordUnitType _unitType;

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

		public FordUnitType UnitType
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
