/*
 * Defines ReferenceInfo, which holds an identifier, a screen name and an internal name fixed at
 * construction, plus a developer name.
 */
using System.Diagnostics;

namespace App.Iteration
{
    public partial class ReferenceInfo
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string identifier;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string screenName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string internalName;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string developerName;
        public ReferenceInfo(
            string identifier, string screenName,
            string internalName, string devName)
        {
            this.identifier = identifier;
            this.screenName = screenName;
            this.internalName = internalName;
            // The developer name is stored through acqn rather than assigned straight to
            // developerName.
            acqn = devName;
        }
    }
}
