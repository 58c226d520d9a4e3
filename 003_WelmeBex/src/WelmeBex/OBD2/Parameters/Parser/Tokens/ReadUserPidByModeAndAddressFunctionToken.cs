namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    /// <summary>
    /// Reads a user PID addressed by its mode and address rather than by its identifier.
    /// </summary>
    internal class ReadUserPidByModeAndAddressFunctionToken : ReadPidFunctionToken
    {
        protected override PIDType PIDType
        {
            get;
        }

        public override PID PID
        {
            get;
        }

        private readonly string modeAndAddress;
    }
}
