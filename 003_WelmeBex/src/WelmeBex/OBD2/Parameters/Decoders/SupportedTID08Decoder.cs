/*
 * Supported-ID bit decoding closed over TID08, with a static FirstDecoder pair added.
 */
namespace WelmeBex.OBD2.Parameters.Decoders
{
    internal class SupportedTID08Decoder : SupportedIDDecoder<TID08>
    {
        internal static TID08DecoderPair FirstDecoder
        {
            get;
        }
    }
}
