/*
 * Base for converters of four-byte supported-PID answers. The subclass supplies the PID and a
 * decoder delegate, and the decoded PID list becomes a single SupportedPIDsPIDResponse.
 */
using System;
using WelmeBex.OBD2.Interfaces;
using WelmeBex.OBD2.Parameters.Decoders;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    internal abstract class SupportedPIDsBaseConverter : BaseGenericConverter
    {
        internal abstract PID PID { get; }
        internal abstract PIDDecoderDelegate Decoder { get; }

        protected SupportedPIDsBaseConverter()
            : base(4)
        {
        }

        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            // ToArray copies the decoder's list, so the response holds its own array.
            return new PIDResult(new GenericPIDResponse[] { new SupportedPIDsPIDResponse(this.PID, timeStamp, this.Decoder(bytes).ToArray()) });
        }
    }
}
