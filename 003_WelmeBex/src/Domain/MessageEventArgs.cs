/*
 * Event arguments that carry one message string, stored exactly as passed, including null.
 */
using System.Diagnostics;

namespace Domain
{
    public class MessageEventArgs : System.EventArgs
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string message;

        public MessageEventArgs(string message)
        {
            this.message = message;
        }
    }
}
