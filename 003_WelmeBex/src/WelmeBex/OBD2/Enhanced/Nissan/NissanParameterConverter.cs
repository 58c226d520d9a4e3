using WelmeBex.OBD2.Parameters.Converters;

namespace WelmeBex.OBD2.Enhanced.Nissan
{
    /// <summary>
    /// Converts raw Nissan PID bytes with a scale factor, an offset and an optional inversion.
    /// </summary>
    internal class NissanParameterConverter : BaseConverter
    {
		private readonly WelmeBex.Enhanced.Nissan.Utilities.ParameterConverter converter;
		private NissanEnhancedPID pid;

		private double unitScaleFactor;

		private double unitOffset;
		private bool unitInvertValue;

		internal NissanEnhancedPID PID
		{
			get => this.pid;
			set => this.pid = value;
		}

		internal double UnitScaleFactor
		{
			get => this.unitScaleFactor;
			set => this.unitScaleFactor = value;
		}

		internal double UnitOffset
		{
			get => this.unitOffset;
			set => this.unitOffset = value;
		}

		/// <summary>
		/// When set, the converted value is inverted.
		/// </summary>
		internal bool UnitInvertValue
		{
			get => this.unitInvertValue;
			set => this.unitInvertValue = value;
		}
    }
}
