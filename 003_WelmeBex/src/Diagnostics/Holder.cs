/*
 * Keeps one ConnectionManager that is fixed at construction. The internal constructor means only
 * code in the same assembly can create it.
 */
using SQLite;
namespace Diagnostics
{
    public class Holder
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly ConnectionManager manager;
        internal Holder(ConnectionManager manager)
        {
            this.manager = manager;
        }
    }
}
