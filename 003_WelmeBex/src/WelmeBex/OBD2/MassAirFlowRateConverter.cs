/*
 * Decodes a two-byte flow reading as a big-endian 16-bit count multiplied by 0.01.
 */
using System;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class MassAirFlowRateConverter : BaseConverter
    {
        internal static double ScaleFactor = 0.01;
    
        internal MassAirFlowRateConverter()
            : base(2)
        {
        }

        /// <summary>
        /// For bytes 0x01 0xF4 the count is 500, which gives 5.0. The largest count, 65535, gives
        /// 655.35.
        /// </summary>
        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            // SAE J1979: (A * 256 + B) / 100 grams a second.
            return this.Numeric(timeStamp, (this.Owner, (bytes[0] * 256 + bytes[1]) * ScaleFactor));
        }
    }
}
