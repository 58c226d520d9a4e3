/*
 * A binary operator in postfix; Evaluate pops the right operand, then the left, and pushes the
 * result.
 */
namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    internal class OperatorToken : Token
    {
        internal OperatorToken(MathOperator mathOperator)
        {
            this.mathOperator = mathOperator;
        }

        internal MathOperator Operator => this.mathOperator;

        private readonly MathOperator mathOperator;
    }
}
