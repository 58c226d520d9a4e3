/*
 * Supported-ID bit decoding closed over TID, with no members of its own.
 */
namespace WelmeBex.OBD2.Parameters.Decoders
{
    internal class SupportedTIDDecoder : SupportedIDDecoder<TID>
    {
    }
}
