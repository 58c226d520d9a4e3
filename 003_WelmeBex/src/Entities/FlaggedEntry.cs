/*
 * Like ConstrainedEntry, but adds a plain flag beside the nullable number and state.
 */
namespace Entities;

using System.Diagnostics;

internal class FlaggedEntry : PairedKeyBase
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private int? number;
    /// <summary>
    /// The base class's flag is private, so this is a separate field despite the same name.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool flag;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool? state;

    internal FlaggedEntry(int index, string name, string description, string text) : base(index, name, description, text)
    {
    }
}
