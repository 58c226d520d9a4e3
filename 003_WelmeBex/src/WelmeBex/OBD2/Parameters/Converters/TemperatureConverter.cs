/*
 * Base for one-byte temperature converters that give one numeric response for the PID the subclass
 * names.
 */
using System;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    internal abstract class TemperatureConverter : BaseConverter
    {
        protected abstract PID PID { get; }

        protected TemperatureConverter()
            : base(1)
        {
        }

        /// <summary>
        /// Example: 0 gives -40, 130 gives 90 and 255 gives 215, so the output range is -40 to 215.
        /// </summary>
        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            // SAE J1979: A - 40 degrees Celsius.
            return this.Numeric(timeStamp, (this.PID, bytes[0] - 40));
        }
    }
}
