/*
 * Adapts an MDB parameter converter to BaseConverter. The raw bytes are converted, the value is
 * multiplied by a unit scale factor, and the result is paired with the converter's state text.
 * There is no offset or inversion step.
 */
using WelmeBex.Enhanced.Ford.Utilities;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Enhanced.Ford
{
    class FordParameterConverter : BaseConverter
    {
        readonly IParameterConverter converter;
        EnhancedPID pid;
        double unitScaleFactor;

        internal FordParameterConverter(IParameterConverter converter) : base(converter.ExpectedDataSize, 1)
        {
            this.converter = converter;
            unitScaleFactor = 1;
        }

        /// <summary>
        /// The converted value in the unit's base unit, with the state's text.
        /// </summary>
        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            var conversion = converter.Convert(bytes);
            // Scale starts at 1, so values pass through unchanged until it is set. For example,
            // value 250 with scale 0.01 gives 2.5.
            var result = Numeric(timeStamp, (Owner, conversion.Value * unitScaleFactor));
            result.First().ValueDescription = conversion.StateDisplay;
            return result;
        }

        internal EnhancedPID PID
        {
            get { return pid; }
            set { pid = value; }
        }

        internal double UnitScaleFactor
        {
            get { return unitScaleFactor; }
            set { unitScaleFactor = value; }
        }
    }
}
