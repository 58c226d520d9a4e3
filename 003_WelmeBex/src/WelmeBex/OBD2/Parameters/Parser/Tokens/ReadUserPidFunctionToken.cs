namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    /// <summary>
    /// Reads a user-defined PID.
    /// </summary>
    internal class ReadUserPidFunctionToken : ReadPidFunctionToken
    {
        protected override PIDType PIDType
        {
            get;
        }
    }
}
