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

		public FordUnitType UnitType
		{
			get => _unitType;
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_unitType = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ConversionResult()
		{
		}
	}
}
