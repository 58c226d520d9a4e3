/*
 * A function call in postfix; Evaluate pops as many values as the preceding count token gives,
 * then applies the function.
 */
using static WelmeBex.OBD2.Parameters.Parser.OBDEquationParser;

namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    internal class FunctionOperatorToken : Token
    {
        internal FunctionOperatorToken(Function function)
        {
            this.function = function;
        }

        internal Function Function => this.function;

        private readonly Function function;
    }
}
