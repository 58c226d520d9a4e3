namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    /// <summary>
    /// Reads a standard SAE PID.
    /// </summary>
    internal class ReadSAEPidFunctionToken : ReadPidFunctionToken
    {
        protected override PIDType PIDType
        {
            get;
        }
    }
}
