/*
 * Pairs an internal name with the text shown for it. The one-argument constructor reuses the name
 * as display text, and Empty uses an empty string for both.
 */
namespace Configuration3 {
    using System.Diagnostics;

    public class NamePair {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string displayText;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly string name;

        internal NamePair(string name) : this(name, name) {
        }

        public NamePair(string name, string displayText)      {
            this.name = name;
            this.displayText = displayText;
        }

        internal static readonly NamePair Empty = new NamePair(string.Empty);
    }
}
