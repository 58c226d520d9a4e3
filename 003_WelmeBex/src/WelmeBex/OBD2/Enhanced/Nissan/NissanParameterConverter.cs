/*
 * Adapts a Nissan database conversion to the shared converter. It scales and offsets the converted
 * value and negates it when inversion is set. It then attaches the state text from the database
 * conversion to the first result.
 */
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Enhanced.Nissan
{
    internal class NissanParameterConverter : BaseConverter
    {
		private readonly WelmeBex.Enhanced.Nissan.Utilities.ParameterConverter converter;
		private NissanEnhancedPID pid;

		private double unitScaleFactor;

		private double unitOffset;
		private bool unitInvertValue;

		internal NissanParameterConverter(WelmeBex.Enhanced.Nissan.Utilities.ParameterConverter converter) : base(converter.ExpectedDataSize, 1)
		{
			this.converter = converter;
			// The scale starts at 1 and the offset at 0, so values pass through unchanged until
			// they are set.
			this.unitScaleFactor = 1;
		}

		/// <summary>
		/// The converted value in the unit's base unit, negated when inverted, with the state's text.
		/// </summary>
		protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
		{
			var conversion = this.converter.Convert(bytes);
			// The scale is applied before the offset and the inversion after both. For example, 20
			// with scale 1.8 and offset 32 gives 68, or -68 when inverted.
			var value = conversion.Value * this.unitScaleFactor + this.unitOffset;
			var result = this.Numeric(timeStamp, (this.Owner, this.unitInvertValue ? -value : value));
			// Only the first entry of the result gets the state text.
			result.First().ValueDescription = conversion.StateDisplay;
			return result;
		}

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

		internal bool UnitInvertValue
		{
			get => this.unitInvertValue;
			set => this.unitInvertValue = value;
		}
    }
}
