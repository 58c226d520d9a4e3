/*
 * Exception that carries a message plus a boolean flag stored at construction.
 */
using System.Diagnostics;

namespace Domain
{
    public class ValidationException : System.Exception
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool flag;

        public ValidationException(string message, bool flag) : base(message)
        {
            this.flag = flag;
        }
    }
}
