namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    /// <summary>
    /// Token that stands for an arithmetic operator.
    /// </summary>
    internal class OperatorToken : Token
    {
        internal MathOperator Operator
        {
            get;
        }

        private readonly MathOperator mathOperator;
    }
}
