/*
 * Profile settings, enabled by default, with a kind of type alo.
 */
using System.Diagnostics;

namespace Model
{
    public class ProfileOptions
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isEnabled = true;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private alo kind;
    }
}
