/*
 * Four boolean options. option1 to option3 have initializers and start true, while option4 has
 * none and starts false.
 */
using System.Diagnostics;

namespace Domain
{
    internal class QueryOptions
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool option4;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool option1 = true;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool option2 = true;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool option3 = true;
    }
}
