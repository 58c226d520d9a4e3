/*
 * Holds one negative response: the ECU that sent it, the mode byte and the response code. All
 * three setters are private, so only code inside this class can assign them.
 */
namespace WelmeBex.OBD2
{
    internal class NegativeResponseData
    {
        #region Instance Members

        private EcuId ecu;

        internal EcuId Ecu
        {
            get { return ecu; }
            private set { ecu = value; }
        }
        
        private byte mode;

        internal byte Mode
        {
            get { return mode; }
            private set { mode = value; }
        }

        private NegativeResponseCode responseCode;

        internal NegativeResponseCode ResponseCode
        {
            get { return responseCode; }
            private set { responseCode = value; }
        }
        #endregion
    }
}
