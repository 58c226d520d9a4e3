/*
 * A read-PID function token for user-defined PIDs, holding a mode-and-address string.
 */
namespace WelmeBex.OBD2
{
    internal class ReadUserPidByModeAndAddressFunctionToken : ReadPidFunctionToken
    {
        private readonly string modeAndAddress;

        protected override PIDType PIDType
        {
            get
            {
                return PIDType.UserDefined;
            }
        }

        public override PID PID
        {
            // This token returns no predefined PID.
            get { return null; }
        }
    }
}
