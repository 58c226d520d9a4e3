/*
 * Holds an enabled flag and a start and end value. With no constructor, they start as false, 0 and
 * 0.
 */
using SQLite;
namespace Diagnostics
{
    public class TimingInfo
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        bool enabled;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        uint start;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        uint end;
    }
}
