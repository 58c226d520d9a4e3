namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    /// <summary>
    /// Base class for tokens that give a value: a number, a data byte or another PID.
    /// </summary>
    internal abstract class IdentifierToken : Token
    {
    }
}
