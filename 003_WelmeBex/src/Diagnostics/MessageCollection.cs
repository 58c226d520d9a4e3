/*
 * Wraps a list of diagnostic messages for enumeration, and since both enumerators come from the
 * wrapped List, it must not change while being enumerated.
 */
using System.Collections;
using System.Collections.Generic;

namespace Diagnostics
{
    /// <summary>
    /// A collection of diagnostic messages.
    /// </summary>
    public class MessageCollection : IEnumerable<DiagnosticMessage>
    {
        private readonly List<DiagnosticMessage> messages;

        internal MessageCollection(List<DiagnosticMessage> messages)
        {
            this.messages = messages;
        }

        public IEnumerator<DiagnosticMessage> GetEnumerator()
        {
            return this.messages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.messages.GetEnumerator();
        }
    }
}
