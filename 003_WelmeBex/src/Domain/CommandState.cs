/*
 * Holds an active flag and an ajc context. With no constructor, these start as false and null.
 */
using System.Diagnostics;

namespace Domain
{
    public class CommandState
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool active;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ajc context;
    }
}
