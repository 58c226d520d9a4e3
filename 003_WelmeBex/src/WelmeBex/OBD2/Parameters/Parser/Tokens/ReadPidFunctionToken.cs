/*
 * Base class for tokens that name another PID by argument text. Subclasses fix the PIDType, and
 * PID returns the protected pid field unless a subclass overrides it. Evaluate has no case for
 * these tokens, so it throws NotSupportedException.
 */
namespace WelmeBex.OBD2.Parameters.Parser.Tokens
{
    internal abstract class ReadPidFunctionToken : IdentifierToken
    {
        protected ReadPidFunctionToken(string uniqueId)
        {
            this.uniqueId = uniqueId;
        }

        public virtual PID PID
        {
            get => this.pid;
        }

        protected PID pid;

        protected abstract PIDType PIDType
        {
            get;
        }

        private readonly string uniqueId;
    }
}
