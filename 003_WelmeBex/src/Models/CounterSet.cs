/*
 * Row type for the table named from Kind43, holding eight int counters.
 */
using System.Diagnostics;

namespace Models
{
    [TableName(SchemaNames.ColumnKind.Kind43)]
    public class CounterSet
    {
        /// <summary>
        /// Unlike most row types here it has no id field. Each counter starts at 0 and holds values
        /// from -2,147,483,648 to 2,147,483,647.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int count1;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int count2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int count3;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int count4;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int count5;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int count6;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int count7;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int count8;
    }
}
