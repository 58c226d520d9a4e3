namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    /// <summary>
    /// Token that records how many arguments a function call received.
    /// </summary>
    internal class FunctionArgumentCountToken : IdentifierToken
    {
        public int ArgumentCount
        {
            get;
        }

        private readonly int argumentCount;
    }
}
