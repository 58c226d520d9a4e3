/*
 * Holds a list of RecordEntry items and a set of integer codes. The constructor is private, so
 * instances can only be created from inside CodeTable.
 */
using SQLite;
namespace Diagnostics
{
    public class CodeTable
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly System.Collections.Generic.List<RecordEntry> entries;
        CodeTable()
        {
            // Always starts with an empty list.
            entries = new System.Collections.Generic.List<RecordEntry>();
        }
        /// <summary>
        /// These are static readonly and not const, so callers read the value at run time instead
        /// of compiling it in.
        /// </summary>
        internal static readonly int Code14 = 14;
        internal static readonly int Code26 = 26;
        internal static readonly int Code27 = 27;
        internal static readonly int Code44 = 44;
        internal static readonly int Code45 = 45;
    }
}
