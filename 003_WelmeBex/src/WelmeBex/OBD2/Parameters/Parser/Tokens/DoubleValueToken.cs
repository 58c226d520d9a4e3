namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    /// <summary>
    /// Token that holds a numeric literal.
    /// </summary>
    internal class DoubleValueToken : IdentifierToken
    {
        internal double Value
        {
            get;
        }

        private readonly double value;
    }
}
