/*
 * Common base class that lets the parser and evaluator pattern-match on token kinds.
 */
namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    internal abstract class Token
    {
        protected Token()
        {
        }
    }
}
