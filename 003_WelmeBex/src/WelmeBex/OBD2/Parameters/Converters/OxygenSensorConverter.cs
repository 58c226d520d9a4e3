/*
 * Base for two-byte oxygen sensor converters that yield two numeric responses, under PIDs the
 * subclass names: a voltage from the first byte and a trim from the second.
 */
using System;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    internal abstract class OxygenSensorConverter : BaseConverter
    {
        protected abstract PID PIDVolts { get; }
        protected abstract PID PIDTrim { get; }

        protected OxygenSensorConverter()
            : base(2)
        {
        }

        /// <summary>
        /// Example: A = 100 and B = 0 give 0.5 V and (0 - 128) * 100 / 128 = -100 percent, while B
        /// = 128 gives 0 percent.
        /// </summary>
        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            // SAE J1979: A / 200 volts, and (B - 128) * 100 / 128 percent short term fuel trim.
            return this.Numeric(timeStamp, (this.PIDVolts, bytes[0] / 200.0), (this.PIDTrim, (bytes[1] - 128) * 100.0 / 128.0));
        }
    }
}
