/*
 * Marks its argument as naming an SAE PID through PIDType.SAE.
 */
namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    internal class ReadSAEPidFunctionToken : ReadPidFunctionToken
    {
        internal ReadSAEPidFunctionToken(string argument)
            : base(argument)
        {

        }

        protected override PIDType PIDType => PIDType.SAE;
    }
}
