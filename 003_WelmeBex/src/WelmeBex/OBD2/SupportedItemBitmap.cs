/*
 * One ECU's answer to a support request. SupportedItemsRequest is the first ID of the range (00,
 * 20, 40 and so on), and SupportedItems is the 32-bit bitmap, read big-endian. The setters are
 * internal, so only the library fills it.
 */
namespace WelmeBex.OBD2
{
    public class SupportedItemBitmap
    {
        private EcuId ecuId;
        private string ecu;
        private int supportedItemsRequest;
        private uint supportedItems;

        public EcuId EcuId
        {
            get { return ecuId; }
            internal set { ecuId = value; }
        }

        public string Ecu
        {
            get { return ecu; }
            internal set { ecu = value; }
        }

        public int SupportedItemsRequest
        {
            get { return supportedItemsRequest; }
            internal set { supportedItemsRequest = value; }
        }

        public uint SupportedItems
        {
            get { return supportedItems; }
            internal set { supportedItems = value; }
        }
    }
}
