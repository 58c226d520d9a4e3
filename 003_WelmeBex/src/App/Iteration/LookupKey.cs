/*
 * Defines LookupKey, an immutable key made of an entry kind, a path and an alias.
 */
using System.Diagnostics;

namespace App.Iteration
{
    internal struct LookupKey
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly EntryKind kind;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string path, alias;
        /// <summary>
        /// Stores the three parts as given, without checking path or alias for null.
        /// </summary>
        internal LookupKey(EntryKind type,
            string path, string alias)
        {
            kind = type;
            this.path = path;
            this.alias = alias;
        }
    }
}
