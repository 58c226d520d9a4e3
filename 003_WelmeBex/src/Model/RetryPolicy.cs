/*
 * Holds an attempt count, which starts at 0.
 */
using System.Diagnostics;

namespace Model
{
    public class RetryPolicy
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int attempts;
    }
}
