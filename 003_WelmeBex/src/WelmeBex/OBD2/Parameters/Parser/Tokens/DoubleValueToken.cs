/*
 * A numeric literal from an equation, pushed unchanged onto the stack by Evaluate.
 */
namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    internal class DoubleValueToken : IdentifierToken
    {
        internal DoubleValueToken(double value)
        {
            this.value = value;
        }

        internal double Value => this.value;

        private readonly double value;
    }
}
