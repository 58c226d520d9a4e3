/*
 * Wraps a list of diagnostic elements with a supported flag so that callers can enumerate them
 * with foreach.
 */
using System.Collections;
using System.Collections.Generic;

namespace Diagnostics
{
    /// <summary>
    /// A collection of diagnostic elements.
    /// </summary>
    public class ElementCollection : IEnumerable<DiagnosticElement>
    {
        private readonly List<DiagnosticElement> elements;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly bool isSupported;

        internal ElementCollection(bool isSupported, List<DiagnosticElement> elements)
        {
            this.isSupported = isSupported;
            this.elements = elements;
        }

        public IEnumerator<DiagnosticElement> GetEnumerator()
        {
            // Both enumerators come from the wrapped List, so changing that list during
            // enumeration throws InvalidOperationException.
            return this.elements.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.elements.GetEnumerator();
        }
    }
}
