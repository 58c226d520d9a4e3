/*
 * Defines EntryGroup, which pairs a name with a stack of messages, an array of default entries and
 * a flag for whether those defaults are complete.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace App.Iteration
{
    public class EntryGroup
    {
        private readonly Stack<Messages.Message> messages;
        private readonly string name;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly RegistryEntry[] defaults;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly bool completeDefaults;

        /// <summary>
        /// Private, so only members of EntryGroup can create groups; the stack and array are kept
        /// by reference, not copied.
        /// </summary>
        private EntryGroup(string name, Stack<Messages.Message> mode,
            RegistryEntry[] defaults, bool completeDefaults)
        {
            this.name = name;
            messages = mode;
            this.defaults = defaults;
            this.completeDefaults = completeDefaults;
        }
    }
}
