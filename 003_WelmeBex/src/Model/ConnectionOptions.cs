/*
 * Connection settings with defaults set at construction. The object starts enabled and not active,
 * with three more options off. The interval comes from Adapter.SessionBase.DefaultInterval, the
 * mode is alz.oal, the result is CommandResult.oal, and a fresh ProfileOptions is created.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Model
{
    public class ConnectionOptions
    {
        /// <summary>
        /// Both lists start empty and are readonly, so callers change their contents rather than
        /// replace them.
        /// </summary>
        private readonly List<string> primaryItems = new List<string>();

        private readonly List<string> secondaryItems = new List<string>();

        private bool isEnabled = true;

        private bool isActive;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool firstOption;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool secondOption;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool thirdOption;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int interval = Adapter.SessionBase.DefaultInterval;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private alz mode = alz.oal;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CommandResult result = CommandResult.oal;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool fourthOption;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ProfileOptions profile = new ProfileOptions();
    }
}
