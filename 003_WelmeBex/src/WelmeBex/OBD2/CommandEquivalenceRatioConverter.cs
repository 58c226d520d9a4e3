/*
 * Decodes a two-byte ratio reading. The bytes form a big-endian 16-bit count, which is multiplied
 * by ScaleFactor and returned as a numeric result for the owning PID.
 */
using System;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class CommandEquivalenceRatioConverter : BaseConverter {
        internal static double ScaleFactor = 0.0000305;//2/65536;
    
        internal CommandEquivalenceRatioConverter()
            : base(2)
        {
        }

        /// <summary>
        /// For bytes 0x80 0x00 the count is 32768, which gives about 0.9994.
        /// </summary>
        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            // SAE J1979: (A * 256 + B) * 2 / 65536 equivalence ratio.
            return this.Numeric(timeStamp, (this.Owner, (bytes[0] * 256 + bytes[1]) * ScaleFactor));
        }
    }
}
