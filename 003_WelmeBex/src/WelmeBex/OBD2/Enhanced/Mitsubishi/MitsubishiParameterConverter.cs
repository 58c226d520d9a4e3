/*
 * Adapts a Mitsubishi ParameterConverter to BaseConverter. The raw bytes give a value and display
 * text; the value gets a linear unit adjustment and an optional sign flip, and the text is
 * attached to the result.
 */
using WelmeBex.Enhanced.Mitsubishi.Utilities;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Enhanced.Mitsubishi
{
    class MitsubishiParameterConverter : BaseConverter
    {
        readonly ParameterConverter converter;
        MitsubishiEnhancedPID pid;
        double unitScaleFactor;
        double unitOffset;
        bool unitInvertValue;

        internal MitsubishiParameterConverter(ParameterConverter converter) : base(converter.ExpectedDataSize)
        {
            this.converter = converter;
            // Scale 1, offset 0 and no inversion mean a new converter passes values through
            // unchanged.
            unitScaleFactor = 1;
        }

        /// <summary>
        /// The converted value in the unit's base unit, negated when inverted, with the state's text.
        /// </summary>
        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            var (value, display) = converter.Convert(bytes);
            // Scale is applied first, then offset, then negation. For example, value 100 with
            // scale 0.5 and offset -40 gives 10, or -10 when inverted.
            value = value * unitScaleFactor + unitOffset;
            var result = Numeric(timeStamp, (Owner, unitInvertValue ? -value : value));
            result.First().ValueDescription = display;
            return result;
        }

        internal MitsubishiEnhancedPID PID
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
