/*
 * Reports the result of a firmware load as a result type, a failure type and an error message, all
 * of which any code can set.
 */
namespace WelmeBex.OBD2.IxtaVel.Firmware
{
    public class LoadFirmwareResult
    {
        private LoadFirmwareResultType resultType;
        private LoadFirmwareResultFailureType failureType;
        private string errorMessage;

        public LoadFirmwareResultType ResultType
        {
            get { return resultType; }
            set { resultType = value; }
        }

        /// <summary>
        /// Until it is set, this holds CommunicationsFailure, because that is the enum's zero
        /// value.
        /// </summary>
        public LoadFirmwareResultFailureType FailureType
        {
            get { return failureType; }
            set { failureType = value; }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }
    }
}
