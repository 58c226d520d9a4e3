/*
 * An immutable entry made of an id, a byte value and a flag, plus a shared two-element array of
 * labels loaded once from resources.
 */
using SQLite;
namespace Diagnostics
{
    public class RecordEntry
    {
        static readonly string[] labels;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly int id;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly bool flag;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        readonly byte value;
        /// <summary>
        /// The parameters come in the order id, value, flag, which differs from the order of the
        /// fields; each is assigned by name.
        /// </summary>
        public RecordEntry(int id, byte value, bool flag)
        {
            this.id = id;
            this.value = value;
            this.flag = flag;
        }
        /// <summary>
        /// Runs once, before the first RecordEntry is created or any static member is used.
        /// </summary>
        static RecordEntry()
        {
            labels = new string[] { (string)App.Core.ResourceLookup.alsj(), (string)App.Core.ResourceLookup.agqv() };
        }
    }
}
