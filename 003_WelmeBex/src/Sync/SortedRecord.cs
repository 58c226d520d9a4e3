/*
 * A sqlite-net row type whose table name is chosen through TableKeyAttribute from
 * RecordColumns.ColumnRole.Primary. It holds two integer fields and four text fields, laid out
 * like StoredRecord.
 */
using System.Diagnostics;

namespace Sync
{
    [TableKey(RecordColumns.ColumnRole.Primary)]
    public class SortedRecord : Domain.air
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int firstNumber;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string firstText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int secondNumber;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string secondText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string thirdText;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string fourthText;
    }
}
