/*
 * Holds a starting address that is exposed as a read-only integer property.
 */
namespace WelmeBex.OBD2.Parameters.Decoders
{
    internal class UnsupportedIDDecoder
    {
        internal int StartingAddress
        {
            get;
        }

        private readonly int startingAddress;
    }
}
