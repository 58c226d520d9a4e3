/*
 * Adapts a Toyota database conversion to the shared converter. It scales and offsets the converted
 * value and attaches the state text to the first result; unlike the Nissan converter it has no
 * inversion.
 */
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Enhanced.Toyota
{
	internal class ToyotaParameterConverter : BaseConverter
	{
		private readonly WelmeBex.Enhanced.Toyota.Utilities.ParameterConverter converter;
		private ToyotaEnhancedPID pid;
		private double unitScaleFactor;
		private double unitOffset;

		internal ToyotaParameterConverter(WelmeBex.Enhanced.Toyota.Utilities.ParameterConverter converter) : base(converter.ExpectedDataSize, 1)
		{
			this.converter = converter;
			this.unitScaleFactor = 1;
		}

		/// <summary>
		/// The converted value in the unit's base unit, with the state's text.
		/// </summary>
		protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
		{
			var conversion = this.converter.Convert(bytes);
			// With scale 1 and offset 0 the value passes unchanged. For example, 100 with scale
			// 0.1 and offset -40 gives -30.
			var result = this.Numeric(timeStamp, (this.Owner, conversion.Value * this.unitScaleFactor + this.unitOffset));
			result.First().ValueDescription = conversion.StateDisplay;
			return result;
		}

		/// <summary>
		/// Equals the PID's address length, 2 for Toyota PIDs. It needs PID to be set first, which
		/// the ToyotaEnhancedPID constructor does.
		/// </summary>
		internal int BytePosition => this.pid.AddressLength;

		internal ToyotaEnhancedPID PID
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
	}
}
