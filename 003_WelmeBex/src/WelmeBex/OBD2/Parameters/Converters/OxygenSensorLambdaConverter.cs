/*
 * Base for four-byte oxygen sensor converters. Bytes A and B form a big-endian 16-bit lambda, and
 * bytes C and D form a 16-bit voltage; each is scaled into one of two numeric responses.
 */
using System;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    internal abstract class OxygenSensorLambdaConverter : BaseConverter
    {
        protected abstract PID PIDLambda { get; }
        protected abstract PID PIDVoltage { get; }

        protected OxygenSensorLambdaConverter()
            : base(4)
        {
        }

        /// <summary>
        /// Example: bytes 0x80, 0x00, 0x80, 0x00 give 32768 * 2 / 65536 = 1.0 and 32768 * 8 / 65536
        /// = 4.0 V.
        /// </summary>
        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            // SAE J1979: (A * 256 + B) * 2 / 65536 equivalence ratio, (C * 256 + D) * 8 / 65536 volts.
            return this.Numeric(timeStamp,
                (this.PIDLambda, (bytes[0] * 256 + bytes[1]) * 2.0 / 65536.0),
                (this.PIDVoltage, (bytes[2] * 256 + bytes[3]) * 8.0 / 65536.0));
        }
    }
}
