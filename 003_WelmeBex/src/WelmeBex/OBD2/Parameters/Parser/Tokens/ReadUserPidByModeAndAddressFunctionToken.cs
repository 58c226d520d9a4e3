/*
 * Keeps the mode-and-address text in its own field as well as passing it to the base; PIDType is
 * AdvancedUser, and PID is always null.
 */
namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    internal class ReadUserPidByModeAndAddressFunctionToken : ReadPidFunctionToken
    {
        internal ReadUserPidByModeAndAddressFunctionToken(string argument)
            : base(argument)
        {
            this.modeAndAddress = argument;
        }

        protected override PIDType PIDType => PIDType.AdvancedUser;

        public override PID PID => null;

        private readonly string modeAndAddress;
    }
}
