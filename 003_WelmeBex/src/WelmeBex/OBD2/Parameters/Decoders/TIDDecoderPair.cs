/*
 * Groups a one-byte TID address, a TID and a TIDDecoderDelegate, each exposed through a property
 * without a setter.
 */
namespace WelmeBex.OBD2.Parameters.Decoders
{
    internal class TIDDecoderPair
    {
        internal byte TIDAddress
        {
            get;
        }

        internal TID TID
        {
            get;
        }

        internal TIDDecoderDelegate Decoder
        {
            get;
        }

        private readonly byte tidAddress;

        private readonly TIDDecoderDelegate decoder;
    }
}
