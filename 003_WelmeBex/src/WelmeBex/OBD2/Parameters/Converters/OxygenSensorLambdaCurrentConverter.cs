/*
 * Base for four-byte oxygen sensor converters that yield a lambda from bytes A and B and a current
 * from bytes C and D. Each is a big-endian 16-bit value multiplied by LambdaScaleFactor or
 * CurrentScaleFactor.
 */
using System;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    internal abstract partial class OxygenSensorLambdaCurrentConverter : BaseConverter
    {
        protected OxygenSensorLambdaCurrentConverter()
            : base(4)
        {
        }

        /// <summary>
        /// The 128 is subtracted after the scaling, so the current can come out negative.
        /// </summary>
        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            // SAE J1979: (A * 256 + B) / 32768 equivalence ratio, (C * 256 + D) / 256 - 128 milliamps.
            return this.Numeric(timeStamp,
                (this.PIDLambda, (bytes[0] * 256 + bytes[1]) * LambdaScaleFactor),
                (this.PIDCurrent, (bytes[2] * 256 + bytes[3]) * CurrentScaleFactor - 128));
        }
    }
}
