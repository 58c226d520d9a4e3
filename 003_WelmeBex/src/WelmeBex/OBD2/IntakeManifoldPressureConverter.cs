/*
 * Decodes a one-byte pressure reading. The byte is multiplied by ScaleFactor, which is 1, so the
 * result equals the byte and ranges from 0 to 255.
 */
using System;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class IntakeManifoldPressureConverter : BaseConverter
    {
        internal static double ScaleFactor = 1;//kPa
    
        internal IntakeManifoldPressureConverter()
            : base(1)
        {
        }

        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            // SAE J1979: A kPa.
            return this.Numeric(timeStamp, (this.Owner, bytes[0] * ScaleFactor));
        }
    }
}
