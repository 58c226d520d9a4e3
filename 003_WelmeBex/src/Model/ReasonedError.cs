/*
 * A Nodes.Label carrying a reason message; the flag goes to the base and defaults to false.
 */
using System.Diagnostics;

namespace Model
{
    public class ReasonedError : Nodes.Label
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string reason;

        internal ReasonedError(string message, bool flag = false)
            : base(flag)
        {
            reason = message;
        }
    }
}
