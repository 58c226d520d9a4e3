/*
 * Base for single-value temperature converters that turn a two-byte payload into one numeric
 * response for the PID the subclass names.
 */
using System;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    internal abstract class CatalystTempConverter : BaseConverter
    {
        protected abstract PID PID { get; }

        protected CatalystTempConverter()
            : base(2)
        {
        }

        /// <summary>
        /// Example: bytes 0x10, 0x00 give 4096 / 10 - 40 = 369.6, and bytes 0x00, 0x00 give -40.
        /// </summary>
        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            // SAE J1979: (A * 256 + B) / 10 - 40 degrees Celsius.
            return this.Numeric(timeStamp, (this.PID, (bytes[0] * 256 + bytes[1]) / 10.0 - 40));
        }
    }
}
