/*
 * Key-split entry from PairedKeyBase that adds an optional number and an optional true/false
 * state, both null by default.
 */
namespace Entities;

using System.Diagnostics;

internal class ConstrainedEntry : PairedKeyBase
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int? number;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool? state;

    internal ConstrainedEntry(int index, string name, string description, string text) : base(index, name, description, text)
    {
    }
}
