/*
 * Records a starting address once, at construction. Its setter is private, so code outside the
 * class can only read it.
 */
namespace WelmeBex.OBD2
{
    internal class UnsupportedIDDecoder
    {
        public int StartingAddress { get; private set; }

        private int currentAddress;
        public UnsupportedIDDecoder(int startingAddress)
        {
            this.StartingAddress = startingAddress;
        }
    }
}
