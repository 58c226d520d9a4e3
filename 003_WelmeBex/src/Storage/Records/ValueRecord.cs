/*
 * A FormattedValue built from an id, name, text and format, to which it adds two flags and three
 * ints.
 */
using System.Diagnostics;

namespace Storage.Records
{
    internal class ValueRecord : Packaging.FormattedValue
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool flag1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool flag2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int value1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int value2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int value3;
        /// <summary>
        /// Only the base is set here, so the flags stay false and the ints stay 0.
        /// </summary>
        internal ValueRecord(int id, string name, string text, string format) : base(id, name, text, format)
        {
        }
    }
}
