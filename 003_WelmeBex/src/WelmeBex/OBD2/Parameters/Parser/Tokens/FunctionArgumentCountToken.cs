/*
 * Carries a call's argument count; Parse and Evaluate both expect it immediately before its
 * FunctionOperatorToken.
 */
namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    internal class FunctionArgumentCountToken : IdentifierToken
    {
        internal FunctionArgumentCountToken(int argumentCount)
        {
            this.argumentCount = argumentCount;
        }

        public int ArgumentCount => this.argumentCount;

        private readonly int argumentCount;
    }
}
