/*
 * Groups a one-byte TID08 address, a TID08 and a TID08DecoderDelegate, each exposed through a
 * property without a setter.
 */
namespace WelmeBex.OBD2.Parameters.Decoders
{
    internal class TID08DecoderPair
    {
        internal byte TID08Address
        {
            get;
        }

        internal TID08 TID08
        {
            get;
        }

        internal TID08DecoderDelegate Decoder
        {
            get;
        }

        private readonly byte tid08Address;

        private readonly TID08DecoderDelegate decoder;
    }
}
