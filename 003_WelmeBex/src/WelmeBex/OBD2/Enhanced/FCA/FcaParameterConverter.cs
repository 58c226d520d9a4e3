/*
 * Adapts an FCA ParameterConverter to the BaseConverter pipeline. It converts the raw bytes,
 * applies a linear unit adjustment and an optional sign flip, and attaches the converter's state
 * text to the result.
 */
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.Enhanced.FCA.Utilities;

namespace WelmeBex.OBD2.Enhanced.FCA
{
    class FcaParameterConverter : BaseConverter
    {
        readonly ParameterConverter converter;
        FcaEnhancedPID pid;
        double unitScaleFactor;
        double unitOffset;
        bool unitInvertValue;

        internal FcaParameterConverter(ParameterConverter converter) : base(converter.ExpectedDataSize, 1)
        {
            this.converter = converter;
            // Scale starts at 1, offset at 0 and inversion off, so a new converter passes values
            // through unchanged.
            unitScaleFactor = 1;
        }

        /// <summary>
        /// The converted value in the unit's base unit, negated when inverted, with the state's text.
        /// </summary>
        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            var conversion = converter.Convert(bytes);
            // Scale is applied before offset, and negation comes last. For example, value 20 with
            // scale 1.8 and offset 32 gives 68, or -68 when inverted.
            var value = conversion.Value * unitScaleFactor + unitOffset;
            var result = Numeric(timeStamp, (Owner, unitInvertValue ? -value : value));
            result.First().ValueDescription = conversion.StateDisplay;
            return result;
        }

        internal FcaEnhancedPID PID
        {
            get { return pid; }
            set { pid = value; }
        }

        internal double UnitScaleFactor
        {
            get { return unitScaleFactor; }
            set { unitScaleFactor = value; }
        }

        internal double UnitOffset
        {
            get { return unitOffset; }
            set { unitOffset = value; }
        }

        internal bool UnitInvertValue
        {
            get { return unitInvertValue; }
            set { unitInvertValue = value; }
        }
    }
}
