/*
 * Holds an enabled flag and a uint interval. Both start at their defaults, false and 0.
 */
using SQLite;
namespace Diagnostics
{
    public class IntervalInfo
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        bool enabled;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        uint interval;
    }
}
