/*
 * A holder for a ParameterId, a text, an index and a uint value. With no constructor, these start
 * at their defaults: ParameterId's default, null, 0 and 0.
 */
using SQLite;
namespace Diagnostics
{
    public class OptionsBag
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        ParameterId parameter;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        string text;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        int index;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        uint value;
    }
}
