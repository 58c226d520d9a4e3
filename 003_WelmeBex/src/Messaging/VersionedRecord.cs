/*
 * Declares a formatted value that adds enabled and visible flags and a major, minor and revision
 * triple, and passes id, name, text and format straight to Packaging.FormattedValue.
 */
namespace Messaging
{
    internal class VersionedRecord : Packaging.FormattedValue
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isEnabled;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool isVisible;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int major;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int minor;
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private int revision;
        internal VersionedRecord(int id, string name, string text, string format) : base(id, name, text, format)
        {
        }
        public override int GetHashCode()
        {
            // The hash comes from the ToString text, so records with the same text share a hash,
            // and a record must keep its text unchanged while it is a key in a hashed collection.
            return ToString().GetHashCode();
        }
    }
}
