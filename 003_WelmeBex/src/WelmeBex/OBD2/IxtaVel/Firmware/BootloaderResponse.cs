/*
 * Carries a bootloader reply: its command byte, an error flag with an error code, and a payload.
 * Every setter is private, so the values cannot change from outside this class.
 */
namespace WelmeBex.OBD2.IxtaVel.Firmware
{
    public class BootloaderResponse
    {
        #region Constructors
        /// <summary>
        /// With a private constructor, code outside this class cannot create a response with new.
        /// </summary>
        private BootloaderResponse()
        {
        }
        #endregion
        
        public byte Command
        {
            get { return _command; }
            private set { _command = value; }
        }

        public bool Error
        {
            get { return _error; }
            private set { _error = value; }
        }
        private byte _command;
        private bool _error;
        private BootloaderResponseError _errorCode;
        private byte[] _payload;

        public BootloaderResponseError ErrorCode
        {
            get { return _errorCode; }
            private set { _errorCode = value; }
        }

        public byte[] Payload
        {
            get { return _payload; }
            private set { _payload = value; }
        }
    }
}
