/*
 * Holds an enabled flag and a uint window. Both start at their defaults, false and 0.
 */
using SQLite;
namespace Diagnostics
{
    public class WindowInfo
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        bool enabled;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        uint window;
    }
}
