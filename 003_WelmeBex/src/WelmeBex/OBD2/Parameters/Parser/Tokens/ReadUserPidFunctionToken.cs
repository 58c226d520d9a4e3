/*
 * Marks its argument as naming a user PID through PIDType.AdvancedUser.
 */
namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    internal class ReadUserPidFunctionToken : ReadPidFunctionToken
    {
        internal ReadUserPidFunctionToken(string argument)
            : base(argument)
        {

        }

        protected override PIDType PIDType => PIDType.AdvancedUser;
    }
}
