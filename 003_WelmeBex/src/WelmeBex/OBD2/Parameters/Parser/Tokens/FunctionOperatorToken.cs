using static WelmeBex.OBD2.Parameters.Parser.OBDEquationParser;

namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    /// <summary>
    /// Token that stands for a built-in function.
    /// </summary>
    internal class FunctionOperatorToken : Token
    {
        internal Function Function
        {
            get;
        }

        private readonly Function function;
    }
}
